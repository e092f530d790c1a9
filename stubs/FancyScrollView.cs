// Stand-in for the scroll views of the UI extensions package (UnityEngine.UI.Extensions): they keep
// their pages, position and count; no cells are drawn, as there is no renderer here.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public class FancyScrollView<TData> : MonoBehaviour
    {
        // Pages of data, starting with one empty page.
        public List<List<TData>> cellData = new List<List<TData>> { new List<TData>() };
        protected float currentPosition;

        protected virtual void Awake() { }

        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            UpdateContents();
        }

        protected void UpdateContents() { }
    }

    public class ScrollPositionController : MonoBehaviour
    {
        public Events.UnityEvent<float> OnUpdatePosition;
        public int dataCount;

        public void SetDataCount(int count) => dataCount = count;
    }
}
