// Stand-in for EnhancedScroller (EnhancedUI's scroll list): Reload makes a copy of the list item
// the scene gives it for each datum and hands it its datum; nothing is drawn or scrolled, so no
// item is ever selected.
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
        public ListItemBase listItemPrefab;
        public List<ListItemBase> listItems = new List<ListItemBase>();

        public void Reload(List<object> data, float itemSize, float scrollPositionFactor) { Reload(data, (List<float>)null, scrollPositionFactor); }
        public void Reload(List<object> data, List<float> itemSizes, float scrollPositionFactor)
        {
            foreach (ListItemBase old in listItems) Destroy(old.gameObject);
            listItems.Clear();
            for (int i = 0; i < data.Count; i++)
            {
                ListItemBase item = Instantiate(listItemPrefab);
                item.name = listItemPrefab.name + " " + i;
                item.transform.SetParent(transform, false);
                item.gameObject.SetActive(true);
                item.ItemIndex = item.DataIndex = i;
                item.SetData(data[i]);
                listItems.Add(item);
            }
        }
    }
}
