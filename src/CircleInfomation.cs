using System.Collections.Generic;

namespace zentefen
{
    /// <summary>
    /// The stones on the board in placing order: each one's cell and colour.
    /// </summary>
    public class CircleInfomation
    {
        private List<int> x = new List<int>();
        private List<int> y = new List<int>();
        private List<GameManager.KyoenColor> color = new List<GameManager.KyoenColor>();

        public void Set_x(int x)
        {
            this.x.Add(x);
        }
        public void Set_y(int y)
        {
            this.y.Add(y);
        }
        public void Set_color(GameManager.KyoenColor color)
        {
            this.color.Add(color);
        }

        // An index with no stone (an empty call slot holds -1) gives -1, which matches no cell.
        public float Get_x(int index)
        {
            if (index < 0 || index >= this.x.Count) return -1;
            return this.x[index];
        }
        public float Get_y(int index)
        {
            if (index < 0 || index >= this.y.Count) return -1;
            return this.y[index];
        }
        public GameManager.KyoenColor Get_color(int index)
        {
            return this.color[index];
        }

        public void Delete_last_circle()
        {
            this.x.RemoveAt(this.x.Count - 1);
            this.y.RemoveAt(this.y.Count - 1);
            this.color.RemoveAt(this.color.Count - 1);
        }

        /// <summary>
        /// Whitens the stone on cell (x, y), as a hint does.
        /// </summary>
        public void Change_white_color(int x, int y)
        {
            for (int i = 0; i < this.x.Count; i++)
            {
                if (this.x[i] == x && this.y[i] == y)
                {
                    this.color[i] = GameManager.KyoenColor.White;
                }
            }
        }
    }
}
