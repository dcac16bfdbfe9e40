/*
 * Reads the active rows of the products configuration table and turns each into a model entry
 * holding its product and family ids. GetSupportedAirDiffuserModels rebuilds that list from the
 * table on every call, and GetModelInfo scans the list for one product id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// Internal structure that contains the information of the supported Air Diffuser.
    /// </summary>
    [Serializable]
    public class AirDiffuserModelInfo
    {
        #region Public properties

        /// <summary>
        /// The Product ID of the Air Diffuser.
        /// </summary>
        public string ProductId { get; private set; }

        /// <summary>
        /// The Product Family of the Air Diffuser
        /// </summary>
        public string FamilyId { get; private set; }

        #endregion

        internal AirDiffuserModelInfo(DataRow dr)
        {
            Init(dr);
        }

        internal static List<AirDiffuserModelInfo> GetSupportedAirDiffuserModels()
        {
            // Only rows whose Active column equals 1 become supported models, so inactive products
            // never reach the list.
            var dt = DataBase.Select(DataBase.GetProductsConfigDataTable(), "Active=1");

            var models = new List<AirDiffuserModelInfo>();
            foreach (DataRow dr in dt.Rows)
            {
                models.Add(new AirDiffuserModelInfo(dr));
            }

            return models;
        }

        internal static AirDiffuserModelInfo GetModelInfo(string productId)
        {
            var models = GetSupportedAirDiffuserModels();
            AirDiffuserModelInfo found = null;

            // The loop does not stop at a match, so if several rows share the id the last one
            // wins; null is returned when none matches.
            foreach (var modelInfo in models)
            {
                if (modelInfo.ProductId == productId)
                {
                    found = modelInfo;
                }
            }

            return found;
        }

        private void Init(DataRow dr)
        {
            ProductId = dr["ProductId"].ToString();
            FamilyId = dr["FamilyId"].ToString();
        }
    }
}
