// Stand-in for UI Widgets (Combobox, ListView): the list holds its selected index and lets
// listeners register for selections; no list is drawn and no item can be picked.
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets
{
    public class ListViewEvent : UnityEvent<int, string> { }

    public class ListView : MonoBehaviour
    {
        public int SelectedIndex { get; set; } = -1;
        public ListViewEvent OnSelectString = new ListViewEvent();
    }

    // The combobox's drop-down list; one is added beside it when none was given.
    public class Combobox : MonoBehaviour
    {
        ListView listView;
        public ListView ListView
        {
            get { if (listView == null) listView = gameObject.AddComponent<ListView>(); return listView; }
            set { listView = value; }
        }
    }
}
