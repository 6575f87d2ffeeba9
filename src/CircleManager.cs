using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace zentefen
{
    /// <summary>
    /// On each cell of the board (the ImageCircle prefab): keeps the cell's indices and hands a tap
    /// on it to the GameManager.
    /// </summary>
    public class CircleManager : MonoBehaviour, IPointerClickHandler
    {
        private int x;
        private int y;

        public void Substitution_x_y(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public void Color_Change_Null()
        {
            this.gameObject.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0f);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().TouchCircle(this.gameObject.GetComponent<Image>(), this.x, this.y);
        }
    }
}
