/*
 * A priced extra attached to a project item. Its quantity must stay strictly positive, and its
 * total price is worked out on each read. Every instance, clones included, gets a new GUID string
 * as its Id on construction. Every write to Quantity, including the one in the private
 * constructor, goes through SetQuantity, which enforces the positive rule.
 */
using System;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    [Serializable]
    public class ProjectItemSupplement
    {
        private double _quantity;

        public string Id { get; private set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }

        public double Quantity
        {
            get { return _quantity; }
            set { SetQuantity(value); }
        }

        public double UnitaryPrice { get; internal set; }
        /// <summary>
        /// Computed on each read and never stored: a unit price of 12.5 with a quantity of 4 gives
        /// 50.
        /// </summary>
        public double TotalPrice { get { return UnitaryPrice * Quantity; } }

        public ProjectItemSupplement()
        {
            UpdateId();
            SetQuantity(1);
        }

        private ProjectItemSupplement(string name, string description, double quantity, double unitaryPrice)
        {
            UpdateId();
            Name = name;
            Description = description;
            Quantity = quantity;
            UnitaryPrice = unitaryPrice;
        }

        /// <summary>
        /// Copies the name, description, quantity and unit price into a new instance. That instance
        /// gets a fresh Id, so a clone never shares an Id with its source.
        /// </summary>
        public ProjectItemSupplement Clone()
        {
            return new ProjectItemSupplement(Name, Description, Quantity, UnitaryPrice);
        }

        private void UpdateId()
        {
            Id = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Zero and negative values throw, so 0.5 is accepted but 0 is not.
        /// </summary>
        private void SetQuantity(double quantity)
        {
            if (quantity <= 0)
                throw new ArgumentOutOfRangeException("quantity", "quantity must be positive.");
            _quantity = quantity;
        }
    }

}
