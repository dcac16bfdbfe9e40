/*
 * Serializable base for project model objects. Each new instance gets a fresh GUID-string Key and
 * an empty Name. Clone hands the copy to ObjectServices.
 */
using System;
using TORRELIO.WinEasyHVAC.Services;
namespace TORRELIO.WinEasyHVAC.ProjectModel

{
    [Serializable]
    public abstract class ProjectModelBaseObject
    {
        public string Key { get; set; }
        public string Name { get; set; }

        protected ProjectModelBaseObject()
        {
            UpdateKey();
            Name = string.Empty;
        }

        public void UpdateKey()
        {
            Key = Guid.NewGuid().ToString();
        }

        public Object Clone()
        {
            return ObjectServices.Clone(this);
        }
    }
}
