/*
 * Holds a project: its customer, date, notes, altitude, version number and list of project items.
 * The shorter constructors all chain to the six-argument one, filling in an empty name, the
 * current time, a new Customer, empty notes, an empty item list and altitude 0.0. AddItem guards
 * the item list against duplicate keys and gives unnamed items a numbered name. IsReady reports
 * readiness for the whole project by asking each item.
 */
using System;
using System.Linq;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    [Serializable]
    public class Project : ProjectModelBaseObject
    {
        #region Constructors

        public Project()
            : this(string.Empty, DateTime.Now, new Customer(), string.Empty, new ProjectItemList())
        { }

        public Project(string name)
            : this(name, DateTime.Now, new Customer(), string.Empty, new ProjectItemList())
        {
        }

        public Project(string name, DateTime date, Customer customer, string notes, ProjectItemList items)
            : this(name, date, customer, notes, items, 0.0)
        { }

        /// <summary>
        /// Sets every property except AppVersionNumber, which stays at 0 unless it is assigned
        /// later.
        /// </summary>
        public Project(string name, DateTime date, Customer customer, string notes, ProjectItemList items, double altitude)
        {
            Name = name;
            Date = date;
            this.Customer = customer;
            Notes = notes;
            Items = items;
            Altitude = altitude;
        }

        #endregion

        #region Properties

        public ProjectItemList Items { get; set; }
        public DateTime Date { get; set; }
        public string Notes { get; set; }
        public Customer Customer { get; set; }
        public int AppVersionNumber { get; set; }
        public double Altitude { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Returns false and leaves the list unchanged if an item with the same Key is already
        /// present; otherwise adds the item and returns true.
        /// </summary>
        internal bool AddItem(ProjectItem projectItem)
        {
            if (Items.Contains(projectItem.Key))
                return false;
            if (String.IsNullOrWhiteSpace(projectItem.Name))
            {
                // The number is the list position the item is about to take, so with 3 items
                // already present a nameless item becomes "Item 4".
                var itemNumber = Items.Count + 1;
                projectItem.Name = String.Format("Item {0}", itemNumber);
            }

            Items.Add(projectItem);
            return true;
        }

        internal bool IsReady()
        {
            // A project with no items counts as ready, because All returns true on an empty
            // sequence.
            return Items.All(item => item.IsReady());
        }
        #endregion

    }
}
