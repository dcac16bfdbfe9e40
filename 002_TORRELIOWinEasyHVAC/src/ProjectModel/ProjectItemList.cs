/*
 * An IList of ProjectItem that forwards every standard list operation to a private List, keeping
 * the framework's order, bounds checks and exceptions. On top of that it adds lookups by key, name
 * and exact runtime type, plus an ordinal sort by name. Project uses the key lookup to block
 * duplicate keys in AddItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    [Serializable]
    public class ProjectItemList:IList<ProjectItem>
    {
        private readonly List<ProjectItem> _list;

        public ProjectItemList()
        {
            _list = new List<ProjectItem>();
        }

        /// <summary>
        /// Copies the references from collection into a new inner list, so later changes to the
        /// source sequence do not change this list.
        /// </summary>
        public ProjectItemList(IEnumerable<ProjectItem> collection)
        {
            _list = new List<ProjectItem>(collection);
        }


        public IEnumerator<ProjectItem> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Add(ProjectItem item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Uses List.Contains, which matches by Equals; the string overload below matches by Key
        /// instead.
        /// </summary>
        public bool Contains(ProjectItem item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(ProjectItem[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public bool Remove(ProjectItem item)
        {
            return _list.Remove(item);
        }


        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            // A List seen through the non-generic IList reports false here, so the wrapper always
            // allows changes.
            get { return ((System.Collections.IList)_list).IsReadOnly; }
        }

        public int IndexOf(ProjectItem item)
        {
            return _list.IndexOf(item);
        }

        public void Insert(int index, ProjectItem item)
        {
            _list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public ProjectItem this[int index]
        {
            get { return _list[index]; }
            set { _list[index] = value; }
        }

        #region New Methods

        /// <summary>
        /// Returns wether this list contains an item with this key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Contains(String key)
        {
            // True when at least one item has this key; it depends on GetItemByKey returning null
            // when nothing matches.
            return GetItemByKey(key) != null;
        }

        /// <summary>
        /// Returns the first item whose Key equals itemKey, or null if there is none. Keys are
        /// compared with ordinal string equality.
        /// </summary>
        public ProjectItem GetItemByKey(string itemKey)
        {
            return _list.FirstOrDefault(pi => pi.Key == itemKey);
        }


        /// <summary>
        /// Returns the first match only, so if two items share a name, the one earlier in the list
        /// wins. Returns null when nothing matches.
        /// </summary>
        public ProjectItem GetItemByName(string itemName)
        {
            return _list.FirstOrDefault(pi => pi.Name == itemName);
        }

        /// <summary>
        /// Matches the exact runtime type, so instances of subclasses of itemType are left out. The
        /// result is a new list that holds the same item objects.
        /// </summary>
        public ProjectItemList GetItemsByType(Type itemType)
        {
            System.Collections.Generic.List<ProjectItem> items = _list.FindAll(
                pi => pi.GetType() == itemType);
            return new ProjectItemList(items);
        }

        /// <summary>
        /// Ordinal comparison orders by character code: "Item 10" comes before "Item 2", and
        /// uppercase names come before lowercase ones.
        /// </summary>
        public void SortByName()
        {
            _list.Sort(
                (thisItem, otherItem) =>
                    String.Compare(thisItem.Name, otherItem.Name, StringComparison.Ordinal));
        }

        #endregion

    }

}
