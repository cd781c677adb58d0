using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;

using Database = TELLATIA.WinNetStar.Business.Database;

namespace TELLATIA.WinNetStar.Business
{
	#region Business Properties and Methods

		/// <summary>
		/// Declaration of the MobilePicklist business object class.
		/// </summary>
		[Serializable()]
		public class MobilePicklist : BusinessBase<MobilePicklist>
		{
			#region Broken Rules

				/// <summary>
				/// Checks and returns any Rules not being followed for entity.
				/// </summary>
				public string BrokenRules
				{
					get
					{
						return _BrokenRules;
					}
					set
					{
						_BrokenRules = BrokenRulesCollection.ToString();
					}
				}

			#endregion			

			#region Child Collection Properties

				public MobilePicklistDetails MobilePicklistDetails
				{
					get 
					{
						return _picklistdetails;
					}
					set { _picklistdetails = value; }
				}
				public DocAttachments DocAttachments
				{
					get 
					{
						return _docAttachments;
					}
					set { _docAttachments = value; }
				}

			#endregion
		
			#region Class Variables

				private int _id;
				private string _BrokenRules = string.Empty;
				private string _sourceID = string.Empty;
				private string _deviceID = string.Empty;
				/// <summary>
				/// New picklists default to the Wholegood type name, which satisfies the
				/// PicklistType required rule. This value must fit within the 50-character limit.
				/// </summary>
				private string _picklistType = MobilePicklistTypes.Wholegood.ToString();
				private string _name = string.Empty;
				private string _memo = string.Empty;
				private int _locationID = 0;
				/// <summary>
				/// CreatedBy and LastModifiedBy default to the signed-in CSLA user when the object
				/// is constructed, which also happens before a fetch overwrites them.
				/// </summary>
				private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
				private SmartDate _createdDate = new SmartDate(DateTime.Now);
				private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
				private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
				private string _status = string.Empty;
				/// <summary>
				/// SmartDate(false) starts empty with empty treated as the maximum date, so an
				/// unsubmitted picklist has no submitted date. The empty value is written to the
				/// database as NULL.
				/// </summary>
				private SmartDate _submittedDate = new SmartDate(false);
				private int _linkedDocumentTypeID = 0;
				private int _linkedDocumentID = 0;
				private int _linkedDocumentReferenceID = 0;
				private SmartDate _linkedDocumentDate = new SmartDate(false);
				private MobilePicklistDetails _picklistdetails = MobilePicklistDetails.NewMobilePicklistDetails();
				private DocAttachments _docAttachments = DocAttachments.NewDocAttachments();

			#endregion

			#region Business Properties

				/// <summary>
				/// Gets the ID of the MobilePicklist.
				/// </summary>
				[System.ComponentModel.DataObjectField(true, true)]
				public int Id
				{
					get
					{
						return _id;
					}
				}

				/// <summary>
				/// Gets and sets the SourceID value.
				/// </summary>
				public string SourceID
				{
					get
					{
						return _sourceID;
					}
					set
					{
						// Null is turned into "" so that the Equals call below never throws. This
						// also means the field never holds null, which the required and length
						// rules rely on.
						if (value == null) value = string.Empty;
						// PropertyHasChanged is raised only on a real change. It marks the object
						// dirty and re-runs the validation rules for this property.
						if (!_sourceID.Equals(value))
						{
							_sourceID = value;
							PropertyHasChanged("SourceID");
						}
					}
				}

				/// <summary>
				/// Gets and sets the DeviceID value.
				/// </summary>
				public string DeviceID
				{
					get
					{
						return _deviceID;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_deviceID.Equals(value))
						{
							_deviceID = value;
							PropertyHasChanged("DeviceID");
						}
					}
				}

				/// <summary>
				/// Gets and sets the PicklistType value.
				/// </summary>
				public string PicklistType
				{
					get
					{
						return _picklistType;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_picklistType.Equals(value))
						{
							_picklistType = value;
							PropertyHasChanged("PicklistType");
						}
					}
				}

				/// <summary>
				/// Gets and sets the Name value.
				/// </summary>
				public string Name
				{
					get
					{
						return _name;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_name.Equals(value))
						{
							_name = value;
							PropertyHasChanged("Name");
						}
					}
				}

				/// <summary>
				/// Gets and sets the Memo value.
				/// </summary>
				public string Memo
				{
					get
					{
						return _memo;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_memo.Equals(value))
						{
							_memo = value;
							PropertyHasChanged("Memo");
						}
					}
				}

				/// <summary>
				/// Gets and sets the LocationID value.
				/// </summary>
				public int LocationID
				{
					get
					{
						return _locationID;
					}
					set
					{
						if (!_locationID.Equals(value))
						{
							_locationID = value;
							PropertyHasChanged("LocationID");
						}
					}
				}

				/// <summary>
				/// Gets and sets the CreatedBy value.
				/// </summary>
				public string CreatedBy
				{
					get
					{
						return _createdBy;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_createdBy.Equals(value))
						{
							_createdBy = value;
							PropertyHasChanged("CreatedBy");
						}
					}
				}

				/// <summary>
				/// Gets the CreatedDate value.
				/// </summary>
				public DateTime CreatedDate
				{
					get
					{
						return _createdDate.Date;
					}
				}

				/// <summary>
				/// Gets and sets the CreatedDate value.
				/// </summary>
				public string CreatedDateString
				{
					get
					{
						return _createdDate.Text;
					}
					set
					{
						if (value == null) value = string.Empty;
						// A SmartDate compared with a string matches on its text form. Setting the
						// same text again therefore raises no change and does not mark the object
						// dirty.
						if (!_createdDate.Equals(value))
						{
							// Assigning Text parses the string. An empty string gives an empty
							// date, which the required rule on this property then reports as
							// broken.
							_createdDate.Text = value;
							PropertyHasChanged("CreatedDateString");
						}
					}
				}

				/// <summary>
				/// Gets and sets the LastModifiedBy value.
				/// </summary>
				public string LastModifiedBy
				{
					get
					{
						return _lastModifiedBy;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_lastModifiedBy.Equals(value))
						{
							_lastModifiedBy = value;
							PropertyHasChanged("LastModifiedBy");
						}
					}
				}

				/// <summary>
				/// Gets the LastModifiedDate value.
				/// </summary>
				public DateTime LastModifiedDate
				{
					get
					{
						return _lastModifiedDate.Date;
					}
				}

				/// <summary>
				/// Gets and sets the LastModifiedDate value.
				/// </summary>
				public string LastModifiedDateString
				{
					get
					{
						return _lastModifiedDate.Text;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_lastModifiedDate.Equals(value))
						{
							_lastModifiedDate.Text = value;
							PropertyHasChanged("LastModifiedDateString");
						}
					}
				}

				/// <summary>
				/// Gets and sets the Status value.
				/// </summary>
				public string Status
				{
					get
					{
						return _status;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_status.Equals(value))
						{
							_status = value;
							PropertyHasChanged("Status");
						}
					}
				}

				/// <summary>
				/// Gets the SubmittedDate value.
				/// </summary>
				public DateTime SubmittedDate
				{
					get
					{
						return _submittedDate.Date;
					}
				}

				/// <summary>
				/// Gets and sets the SubmittedDate value.
				/// </summary>
				public string SubmittedDateString
				{
					get
					{
						return _submittedDate.Text;
					}
					set
					{
						if (value == null) value = string.Empty;
						if (!_submittedDate.Equals(value))
						{
							_submittedDate.Text = value;
							PropertyHasChanged("SubmittedDateString");
						}
					}
				}

				/// <summary>
				/// Gets and sets the LinkedDocumentTypeID value.
				/// </summary>
				public int LinkedDocumentTypeID
				{
					get
					{
						return _linkedDocumentTypeID;
					}
					set
					{
						if (!_linkedDocumentTypeID.Equals(value))
						{
							_linkedDocumentTypeID = value;
							PropertyHasChanged("LinkedDocumentTypeID");
						}
					}
				}

				/// <summary>
				/// Gets and sets the LinkedDocumentID value.
				/// </summary>
				public int LinkedDocumentID
				{
					get
					{
						return _linkedDocumentID;
					}
					set
					{
						if (!_linkedDocumentID.Equals(value))
						{
							_linkedDocumentID = value;
							PropertyHasChanged("LinkedDocumentID");
						}
					}
				}
				public int LinkedDocumentReferenceID
				{
				get
					{
						return _linkedDocumentReferenceID;
					}
					set
					{
						_linkedDocumentReferenceID = value;
					}
				}

				/// <summary>
				/// Gets and sets the LinkedDocumentDate value.
				/// </summary>
				public DateTime LinkedDocumentDate
				{
					get
					{
						return _linkedDocumentDate.Date;
					}
					set
					{
						_linkedDocumentDate = (SmartDate)value;
					}
				}

			#endregion 
						
			#region Business Methods

				/// <summary>
				/// Returns the unique identifier of this instance.
				/// </summary>
				/// <returns>The ID of this MobilePicklist.</returns>
				protected override object GetIdValue()
				{
					return _id;
				}


				/// <summary>
				/// Adds any Custom Broken Rules.
				/// </summary>
				private void AddCustomRules()
				{
				}
                
				/// <summary>
				/// Adds any Common Broken Rules.
				/// </summary>
				private void AddCommonRules()
				{

					// Required and maximum-length rules are kept in step with the stored text
					// columns. SourceID, DeviceID and Name allow up to 255 characters; the type,
					// user and status fields allow up to 50.
					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"SourceID"
					);

					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("SourceID", 255)
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"DeviceID"
					);

					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("DeviceID", 255)
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"PicklistType"
					);

					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("PicklistType", 50)
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"Name"
					);

					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("Name", 255)
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"CreatedBy"
					);

					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("CreatedBy", 50)
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"CreatedDateString"
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"LastModifiedBy"
					);

					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50)
					);

					ValidationRules.AddRule(
						CommonRules.StringRequired,
						"LastModifiedDateString"
					);

					// Status is limited in length but is not required, so a picklist may be saved
					// with an empty status.
					ValidationRules.AddRule(
						CommonRules.StringMaxLength,
						new CommonRules.MaxLengthRuleArgs("Status", 50)
					);

				}
                
				/// <summary>
				/// Called to add all Business Rules to this entity.
				/// </summary>
				protected override void AddBusinessRules()
				{
					// Add Common Rules
					AddCommonRules();

					// Add Custorm Rules
					AddCustomRules();
				}

			#endregion
			
			#region Factory Methods

				private MobilePicklist() { }// require use of factory methods

				/// <summary>
				/// Factory Method to Create the ObjectName.
				/// </summary>
				/// <returns>.</returns>
				public static MobilePicklist NewMobilePicklist()
				{
					// The create goes through the data portal so that DataPortal_Create runs and
					// the rules are checked. A new object therefore starts out invalid until
					// SourceID, DeviceID and Name are set.
					return DataPortal.Create<MobilePicklist>();
				}

				/// <summary>
				/// Factory Method to Retieve the ObjectName by an ID.
				/// </summary>
				/// <param name="id">The id of the MobilePicklist.</param>
				/// <returns></returns>
				public static MobilePicklist GetPicklist(int  id)
				{
					// The fetch runs GetMobilePicklistComplete, which loads the header and its
					// children in a single database round trip.
					return DataPortal.Fetch<MobilePicklist>(
						new Criteria(id));
				}

				/// <summary>
				/// Factory Method to Deletes the MobilePicklist.
				/// </summary>
				public static void DeletePicklist(int id)
				{
					DataPortal.Delete(new Criteria(id));
				}

			#endregion

			#region Criteria

				/// <summary>
				/// Criteria used to identify a MobilePicklist.
				/// </summary>
				[Serializable()]
				private class Criteria
				{
					public int Id;

					public Criteria(int id)
					{
						Id = id;
					}
				}

			#endregion

			#region Data Access
    
				#region Create

					/// <summary>
					/// Begin the Create process
					/// </summary>
					/// <remarks>
					/// After creating the object, CheckRules() is called to
					/// validate the object's current state.
					/// The rule is set to RunLocal to ensure this is not a needed database call.
					/// </remarks>
					[RunLocal()]//no database transaction required
					protected override void DataPortal_Create()
					{
						// The rules are checked up front so that a new object reports its missing
						// required fields immediately, before any property is set.
						ValidationRules.CheckRules();
					}
    
				#endregion

				#region Retrieve

					/// <summary>
					/// Retrieve a single MobilePicklist by Criteria
					/// </summary>
					/// <param name="criteria">Critieria for database Select by Type of ObjectName</param>
					/// <returns>N/A</returns>
					[Transactional(TransactionalTypes.TransactionScope)]
					private void DataPortal_Fetch(Criteria criteria)
					{
						using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
						{
							cn.Open();
							// ExecuteFetch takes the open connection so that the header and its
							// child rows are read from one reader on that connection.
							ExecuteFetch(cn, criteria);
						}
					}

					/// <summary>
					/// Retrieve a single resource by passing a reference to an
					/// open SqlConnection object.
					/// </summary>
					private void ExecuteFetch(SqlConnection cn, Criteria criteria)
					{
						using (SqlCommand cm = cn.CreateCommand())
						{
							cm.CommandType = CommandType.StoredProcedure;
							cm.CommandText = "GetMobilePicklistComplete";
				
							cm.Parameters.AddWithValue("@ID", criteria.Id);
						
							// The stored procedure returns three result sets in a fixed order: the
							// header row, then the detail lines, then the attachments. The header
							// must be read first, and FetchChildren relies on NextResult advancing
							// through the sets in that order.
							using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
							{
								// Populate the MobilePicklist Object.
								FetchObject(dr);

								// Ensure that any rules for the object are 
								// run now that the object is created.
								ValidationRules.CheckRules();

								// get any child collections
								FetchChildren(dr);
							}
						}
					}

					/// <summary>
					/// Retrieve all the properties of a MobilePicklist object.
					/// </summary>
					private void FetchObject(SafeDataReader dr)
					{
						// reset local values
						dr.Read();
						_id = dr.GetInt32("ID");
						_sourceID = dr.GetString("SourceID");
						_deviceID = dr.GetString("DeviceID");
						_picklistType = dr.GetString("PicklistType");
						_name = dr.GetString("Name");
						_memo = dr.GetString("Memo");
						_locationID = dr.GetInt32("LocationID");
						_createdBy = dr.GetString("CreatedBy");
						// Each date keeps the EmptyIsMin setting of its field's initial value.
						// Created and last-modified dates start as DateTime.Now, so empty means
						// the minimum date; submitted and linked dates were built with false, so
						// empty means the maximum date.
						_createdDate = dr.GetSmartDate("CreatedDate", _createdDate.EmptyIsMin);
						_lastModifiedBy = dr.GetString("LastModifiedBy");
						_lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
						_status = dr.GetString("Status");
						_submittedDate = dr.GetSmartDate("SubmittedDate", _submittedDate.EmptyIsMin);
						_linkedDocumentTypeID = dr.GetInt32("LinkedDocumentTypeID");
						_linkedDocumentID = dr.GetInt32("LinkedDocumentID");
						_linkedDocumentReferenceID = dr.GetInt32("LinkedDocumentReferenceID");
						_linkedDocumentDate = dr.GetSmartDate("LinkedDocumentDate", _linkedDocumentDate.EmptyIsMin);
					}

					/// <summary>
					/// Fetch child objects for this MobilePicklist.
					/// </summary>
					private void FetchChildren(SafeDataReader dr)
					{
						// Get the next result from the data reader
						dr.NextResult();
						// pass the datareader on to the MobilePicklistDetails object
						_picklistdetails = MobilePicklistDetails.GetMobilePicklistDetails(dr);
						// Get the next result from the data reader
						dr.NextResult();
						// pass the datareader on to the DocAttachments object
						_docAttachments = DocAttachments.GetDocAttachments(dr);
					}

				#endregion

				#region Insert

					/// <summary>
					/// Called when the Object is being told to Insert itself into the database
					/// </summary>
					[Transactional(TransactionalTypes.TransactionScope)]
					protected override void DataPortal_Insert()
					{
						using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
						{
							cn.Open();
						
							ExecuteInsert(cn);

							// The detail lines are saved on the same open connection inside the
							// same transaction scope. If a line fails to save, the header insert
							// rolls back with it.
							UpdateChildren(cn);
						}
					}

					/// <summary>
					/// Inserts a new MobilePicklist object in the database.
					/// </summary>
					private void ExecuteInsert(SqlConnection cn)
					{
						using (SqlCommand cm = cn.CreateCommand())
						{
							cm.CommandType = CommandType.StoredProcedure;
							cm.CommandText = "AddMobilePicklist";
					
							AddInsertParameters(cm);

							cm.ExecuteNonQuery();

							// The procedure fills @NewID, and this ID must be set before
							// UpdateChildren runs, because the detail lines are saved with this
							// object as their parent.
							_id = (int)cm.Parameters["@NewID"].Value;
						}
					}

					/// <summary>
					/// Gets the parameter information from the based Object to send to the database.
					/// </summary>
					private void AddInsertParameters(SqlCommand cm)
					{
						cm.Parameters.AddWithValue("@SourceID", _sourceID);
						cm.Parameters.AddWithValue("@DeviceID", _deviceID);
						cm.Parameters.AddWithValue("@PicklistType", _picklistType);
						cm.Parameters.AddWithValue("@Name", _name);
						// An empty memo is stored as NULL rather than an empty string. When the
						// row is read back, SafeDataReader turns the NULL into "" again.
						if (_memo.Length > 0)
						{
							cm.Parameters.AddWithValue("@Memo", _memo);
						}
						else
						{
							cm.Parameters.AddWithValue("@Memo", DBNull.Value);
						}
						cm.Parameters.AddWithValue("@LocationID", _locationID);
						cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
						cm.Parameters.AddWithValue("@CreatedDate", _createdDate.DBValue);
						cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
						cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
						cm.Parameters.AddWithValue("@Status", _status);
						cm.Parameters.AddWithValue("@SubmittedDate", _submittedDate.DBValue);
						// A linked document type or ID of 0 means "not linked" and is written as
						// NULL, so zero is never stored as a real reference.
						if (_linkedDocumentTypeID != 0)
						{
							cm.Parameters.AddWithValue("@LinkedDocumentTypeID", _linkedDocumentTypeID);
						}
						else
						{
							cm.Parameters.AddWithValue("@LinkedDocumentTypeID", DBNull.Value);
						}
						if (_linkedDocumentID != 0)
						{
							cm.Parameters.AddWithValue("@LinkedDocumentID", _linkedDocumentID);
						}
						else
						{
							cm.Parameters.AddWithValue("@LinkedDocumentID", DBNull.Value);
						}

						// The current _id (0 on a new object) is only a placeholder. The parameter
						// is switched to Output on the next line so the procedure can return the
						// generated key.
						cm.Parameters.AddWithValue("@NewID", _id);
						cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
					}

				#endregion

				#region Update

					/// <summary>
					/// Called when the Object is being told to Update itself into the database
					/// </summary>
					[Transactional(TransactionalTypes.TransactionScope)]
					protected override void DataPortal_Update()
					{
						using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
						{
							cn.Open();
						
							// if we're not dirty then don't update the database
							if (this.IsDirty || _picklistdetails.IsDirty)
							{
								ExecuteUpdate(cn);
							}

							// update child objects
							UpdateChildren(cn);
						}
					}

					/// <summary>
					/// Updates the MobilePicklist object in the database.
					/// </summary>
					private void ExecuteUpdate(SqlConnection cn)
					{
						using (SqlCommand cm = cn.CreateCommand())
						{
							cm.CommandType = CommandType.StoredProcedure;
							cm.CommandText = "UpdateMobilePicklist";
					
							AddUpdateParameters(cm);

							cm.ExecuteNonQuery();
						}
					}

					/// <summary>
					/// Gets the parameter information from the based Object to send to the database.
					/// </summary>
					private void AddUpdateParameters(SqlCommand cm)
					{
						// The audit fields are stamped here, just before the parameters are built.
						// Every update therefore records the current user and time, whatever the
						// properties held.
						_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
						_lastModifiedDate = new Csla.SmartDate(DateTime.Now);

						cm.Parameters.AddWithValue("@ID", _id);
						cm.Parameters.AddWithValue("@SourceID", _sourceID);
						cm.Parameters.AddWithValue("@DeviceID", _deviceID);
						cm.Parameters.AddWithValue("@PicklistType", _picklistType);
						cm.Parameters.AddWithValue("@Name", _name);
						if (_memo.Length > 0)
						{
							cm.Parameters.AddWithValue("@Memo", _memo);
						}
						else
						{
							cm.Parameters.AddWithValue("@Memo", DBNull.Value);
						}
						cm.Parameters.AddWithValue("@LocationID", _locationID);
						cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
						cm.Parameters.AddWithValue("@CreatedDate", _createdDate.DBValue);
						cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
						cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
						cm.Parameters.AddWithValue("@Status", _status);
						cm.Parameters.AddWithValue("@SubmittedDate", _submittedDate.DBValue);
						if (_linkedDocumentTypeID != 0)
						{
							cm.Parameters.AddWithValue("@LinkedDocumentTypeID", _linkedDocumentTypeID);
						}
						else
						{
							cm.Parameters.AddWithValue("@LinkedDocumentTypeID", DBNull.Value);
						}
						if (_linkedDocumentID != 0)
						{
							cm.Parameters.AddWithValue("@LinkedDocumentID", _linkedDocumentID);
						}
						else
						{
							cm.Parameters.AddWithValue("@LinkedDocumentID", DBNull.Value);
						}
					}

					/// <summary>
					/// Updates in the database all changes made to the MobilePicklist child objects.
					/// </summary>
					private void UpdateChildren(SqlConnection cn)
					{
						_picklistdetails.Update(cn, this);
					}

				#endregion

				#region Delete

					/// <summary>
					/// Self Deletion of MobilePicklist
					/// </summary>
					[Transactional(TransactionalTypes.TransactionScope)]
					protected override void DataPortal_DeleteSelf()
					{
						// Self-deletion reuses the criteria path, so deleting an object and
						// deleting by ID run the same DeleteMobilePicklist procedure.
						DataPortal_Delete(new Criteria(_id));
					}

					/// <summary>
					/// Called when the Object is being told to Delete itself from the database
					/// based on the passed Criteria, which will delete all objects
					/// </summary>
					/// <param name="criteria">Criteria holding the ID of the MobilePicklist to delete</param>
					[Transactional(TransactionalTypes.TransactionScope)]
					private void DataPortal_Delete(Criteria criteria)
					{
						using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
						{
							cn.Open();
						
							ExecuteDelete(cn, criteria);
						}
					}

					/// <summary>
					/// Deletes the MobilePicklist object from the database.
					/// </summary>
					private void ExecuteDelete(SqlConnection cn, Criteria criteria)
					{
						using (SqlCommand cm = cn.CreateCommand())
						{
							cm.CommandType = CommandType.StoredProcedure;
							cm.CommandText = "DeleteMobilePicklist";

							cm.Parameters.AddWithValue("@ID", criteria.Id);
					
							cm.ExecuteNonQuery();
						}
					}

				#endregion
				
			#endregion
		}
		
	#endregion
}
