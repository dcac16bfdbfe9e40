/*
 * A serializable project entry with a quantity, notes, an untyped data payload and its own list of
 * supplements. Quantity starts at 1. Readiness is kept in a private flag that only code in the
 * same assembly can change through SetIsReady, and Project.IsReady reads it.
 */
using System;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    [Serializable]
    public class ProjectItem:ProjectModelBaseObject
    {
        /// <summary>
        /// Not set by the constructor, so a new item starts as not ready until SetIsReady is
        /// called.
        /// </summary>
        private bool _isAlready;
        
        public int Qty { get; set; }
        public string Notes { get; set; }
        public object Data { get; set; }
        public ProjectItemSupplementList Supplements { get; internal set; }

        public ProjectItem()
        {
            Qty = 1;
            Notes = string.Empty;
            Data = null;
            Supplements = new ProjectItemSupplementList();
        }

        /// <summary>
        /// Gets a copy from the base Clone, then calls UpdateKey on that copy before returning it.
        /// Project.AddItem rejects any item whose Key is already in the list, so the copy's key
        /// decides whether it can be added next to the original.
        /// </summary>
        public ProjectItem CloneProjectItem()
        {
            ProjectItem cloneObj = (ProjectItem)this.Clone();
            cloneObj.UpdateKey();
            return cloneObj;
        }

        public bool IsReady()
        {
            return _isAlready;
        }

        internal void SetIsReady(bool isReady)
        {
            _isAlready = isReady;
        }

    }
}
