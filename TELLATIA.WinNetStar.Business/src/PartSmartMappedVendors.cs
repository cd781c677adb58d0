/*
 * Holds an editable CSLA collection of PartSmartMappedVendor children, loaded with the
 * GetPartSmartMappedVendors stored procedure and saved back over one SQL connection. The static
 * factories first check the Can* methods, then create the list directly or fetch it through
 * DataPortal, which calls DataPortal_Fetch. On save, DataPortal_Update runs deletions first and
 * then inserts or updates each remaining child. ListChanged events are turned off while rows are
 * loaded or saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PartSmartMappedVendors : BusinessListBase<PartSmartMappedVendors,PartSmartMappedVendor>
    {

        /// <summary>
        /// CSLA calls this when a caller or bound control asks for a new row, so the child is made
        /// by its own factory and added to the list, where it stays new until the next save inserts
        /// it.
        /// </summary>
        protected override object AddNewCore()
        {
            PartSmartMappedVendor item = PartSmartMappedVendor.NewPartSmartMappedVendor();
            this.Add(item);
            return item;
        }

        /// <summary>
        /// The factories consult these permission checks; each returns true, so neither factory
        /// throws its SecurityException.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        private PartSmartMappedVendors()
        {/* require use of factory method */
        }

        public static PartSmartMappedVendors NewPartSmartMappedVendors()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a PartSmartMappedVendors");

            return new PartSmartMappedVendors();
        }

        /// <summary>
        /// It has no fields; its type is what DataPortal.Fetch uses to pick the DataPortal_Fetch
        /// overload below.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {

            public FilterCriteria()
            {
      
            }
 
        }
        
        public static PartSmartMappedVendors GetPartSmartMappedVendors()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a PartSmartMappedVendors");

            return DataPortal.Fetch<PartSmartMappedVendors>(new FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // With events off, bound controls are not refreshed once for every row added.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand command = cn.CreateCommand())
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "GetPartSmartMappedVendors";
                // SafeDataReader turns DBNull values into type defaults, and each row becomes one
                // child through GetPartSmartMappedVendor.
                using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(PartSmartMappedVendor.GetPartSmartMappedVendor(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletions run before inserts and updates. DeletedList is then cleared so the
                // next save does not delete the same rows again.
                foreach (PartSmartMappedVendor item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();
                foreach (PartSmartMappedVendor item in this)
                {
                    // IsNew chooses between INSERT and UPDATE, and each child gets the open
                    // connection and this list.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            this.RaiseListChangedEvents = true;
        }     

        /// <summary>
        /// Fetches the whole list and finds the first row whose PartSmartOEM equals "HUS". It
        /// copies that row's PriceBook and OEMVendorNumber into locals and stops, returns nothing,
        /// and catches every exception without rethrowing it.
        /// </summary>
        public static void GetPartSmartPriceBookVendor()
        {
            try
            {
                PartSmartMappedVendors colParssByOEM;
                string sHUSOEM = "HUS";

                colParssByOEM = PartSmartMappedVendors.GetPartSmartMappedVendors();
                // An empty result skips the loop, so no match is sought.
                if (colParssByOEM.Count > 0)
                {
                    foreach( PartSmartMappedVendor objPartSmartMappedVendor in colParssByOEM)
                    {
                        if ( objPartSmartMappedVendor.PartSmartOEM == sHUSOEM)
                        {
                            String sPriceBook = objPartSmartMappedVendor.PriceBook;
                            String strVendorNumber = objPartSmartMappedVendor.OEMVendorNumber;
                            break;
                        }
                    }
                }
            }
            catch (DataPortalException)
            {
            }
            catch (Exception)
            {
            }
        }
    }
}
