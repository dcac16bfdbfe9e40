/*
 * Serializable model object that adds only a parameterless constructor to its base class.
 */
using System;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    [System.Serializable]
    public class Customer:ProjectModelBaseObject
    {
        public Customer()
            :base()
        {
            
        }
        
    }
}
