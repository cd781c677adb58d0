/*
 * Loads and saves the whole list of JobTitleType children. GetJobTitleTypes passes a
 * FilterCriteria through the data portal, which calls DataPortal_Fetch to read either all rows or
 * only active ones. DataPortal_Update writes the deletions, inserts and updates over one
 * connection. AddNewCore puts each new item into the list, which sets its Parent so the child's
 * duplicate rule can see its siblings.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class JobTitleTypes : BusinessListBase<JobTitleTypes, JobTitleType>
	{
		#region Factory Methods

		protected override object AddNewCore()
		{
			JobTitleType newJobTitleType = JobTitleType.NewJobTitleType();
			this.Add(newJobTitleType);
			return newJobTitleType;
		}

		private JobTitleTypes() 
		{ /* require use of factory methods */ }

        public static JobTitleTypes NewJobTitleTypes()
        {
            return new JobTitleTypes();
        }

        public static JobTitleTypes GetJobTitleTypes(CustomFilterCriteria.SearchTypesEnum SearchType)
		{
			return DataPortal.Fetch<JobTitleTypes>(new FilterCriteria(SearchType));
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// List-changed events stay off while rows are added, so bound controls are not
			// notified once per row.
			this.RaiseListChangedEvents = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}

			this.RaiseListChangedEvents = true;
		}

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;  // no timeout

                // Only these two SearchType values choose a procedure; any other value leaves
                // CommandText unset and ExecuteReader fails.
                switch (criteria.SearchType)
                {
                    case CustomFilterCriteria.SearchTypesEnum.GetActive:
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetJobTitleTypes_Active";
                        break;
                    case CustomFilterCriteria.SearchTypesEnum.GetAll:
						cm.CommandType = System.Data.CommandType.StoredProcedure;
						cm.CommandText = "GetJobTitleTypes";
						break;
               }

                // Execute the stored procedure
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child that is already marked old and validated.
                        Add(JobTitleType.GetJobTitleType(dr));
                    }
                }
            }
        }

		#region Update

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();

				// Removed items are deleted first. Clearing DeletedList afterwards stops a later
				// save from deleting them again.
				foreach (JobTitleType item in DeletedList)
				{
					item.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (JobTitleType item in this)
				{
					// IsNew picks insert or update, and each child returns early when it has no
					// changes.
					if (item.IsNew)
					{
						item.Insert(cn);
					}
					else
					{
						item.Update(cn);
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}

		#endregion

		#endregion

		#region Criteria Classes

		[Serializable]
		private class FilterCriteria
		{
            public CustomFilterCriteria.SearchTypesEnum SearchType;

            public FilterCriteria
                (CustomFilterCriteria.SearchTypesEnum SearchType)
            {
				this.SearchType = SearchType;
			}
		}

		#endregion
	}
}
