// Stand-in for TextMeshPro (TMPro), written from this project's calls, not from the maker's code:
// a text component with the members the project sets. Nothing is drawn; host/ prints the values.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
        public float fontSize = 36;
    }
}
