/*
 * Keeps the supplements of one project item in a public List, in the order they were added.
 * TryAddSupplement refuses supplements with a null or empty name, and also any name already in the
 * list, ignoring case. GetTotalPrice adds up the supplements' computed totals. Clone builds a new
 * list that holds the same supplement objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    [Serializable]
    public class ProjectItemSupplementList
    {
        #region Properties

        public List<ProjectItemSupplement> Items { get; private set; }

        #endregion

        #region Constructors

        public ProjectItemSupplementList()
        {
            Items = new List<ProjectItemSupplement>();
        }

        /// <summary>
        /// Chains to the public constructor to create the inner list, then fills it from items in
        /// their enumeration order.
        /// </summary>
        private ProjectItemSupplementList(IEnumerable<ProjectItemSupplement> items)
            : this()
        {
            Items.Clear();
            foreach (var supplement in items)
            {
                Items.Add(supplement);
            }
        }

        #endregion

        #region Methods

        internal ProjectItemSupplementList Clone()
        {
            // Only the list is new. The supplement objects are shared, so changing a supplement's
            // quantity in the clone also changes it in the original.
            return new ProjectItemSupplementList(Items);
        }

        internal double GetTotalPrice()
        {
            // Returns 0 for an empty list. Each term is UnitaryPrice times Quantity, so a list
            // holding prices of 50 and 20 returns 70.
            return Items.Sum(supplement => supplement.TotalPrice);
        }

        /// <summary>
        ///     Try to add the specified supplement, if it's not already in the list.
        /// </summary>
        /// <param name="supplement"></param>
        /// <returns>
        ///     Succeeded.
        /// </returns>
        internal bool TryAddSupplement(ProjectItemSupplement supplement)
        {
            // A name made only of whitespace is neither null nor empty, so it passes this check.
            if (string.IsNullOrEmpty(supplement.Name)) return false;
            if (ContainThisSupplementName(supplement.Name))
                return false;
            Items.Add(supplement);
            return true;
        }

        #endregion

        #region Private Methods

        private bool ContainThisSupplementName(string supplementName)
        {
            return
                Items.Any(item => string.Equals(item.Name, supplementName, StringComparison.CurrentCultureIgnoreCase));
        }

        #endregion
    }
}
