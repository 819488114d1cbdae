// Stand-in for EnhancedScroller (EnhancedUI's recycling scroll list): there is no list-item
// prefab and nothing is drawn, so Reload makes no list items and no item is ever selected.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI
{
    public delegate void ItemSelectedDelegate(ListItemBase listItem);
    public delegate void ItemSelectedIntDelegate(ListItemBase listItem, int arg);
    public delegate void ItemSelectedFloatDelegate(ListItemBase listItem, float arg);
    public delegate void ItemSelectedStringDelegate(ListItemBase listItem, string arg);

    public class ListItemBase : MonoBehaviour
    {
        public int ItemIndex { get; set; }
        public int DataIndex { get; set; }
        public virtual void SetData(object data) { }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public ItemSelectedDelegate itemSelected;
        public ItemSelectedIntDelegate itemSelectedInt;
        public ItemSelectedFloatDelegate itemSelectedFloat;
        public ItemSelectedStringDelegate itemSelectedString;

        public void Reload(List<object> data, float itemSize, float scrollPositionFactor) { }
        public void Reload(List<object> data, List<float> itemSizes, float scrollPositionFactor) { }
    }
}
