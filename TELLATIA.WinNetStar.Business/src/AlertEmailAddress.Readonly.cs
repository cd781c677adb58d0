using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertEmailAddress (<see cref="ReadOnlyBase"/>)
    /// </summary>
    [Serializable()]
    public class AlertEmailAddress : ReadOnlyBase<AlertEmailAddress>
    {
        #region Fields declaration region:

        /// <summary>
        /// The key comes from the ID column; duplicate IDs in the results make items compare equal.
        /// </summary>
        private int _id;
        private string _entity = string.Empty;
        private int _partyID;
        private string _name = string.Empty;
        private string _email = string.Empty;
        /// <summary>
        /// An int here, unlike the string ContactMechanismID on AlertListItem.
        /// </summary>
        private int _contactMechanismID;

        #endregion
        #region Properties declaration region:

        /// <summary>
        /// Gets the Id property.
        /// </summary>
        /// <value>The value of the Id property.</value>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                return _id;
            }
        } // Id

        /// <summary>
        /// Gets the Entity property.
        /// </summary>
        /// <value>The value of the Entity property.</value>
        public string Entity
        {
            get
            {
                return _entity;
            }
        } // Entity

        /// <summary>
        /// Gets the PartyID property.
        /// </summary>
        /// <value>The value of the PartyID property.</value>
        public int PartyID
        {
            get
            {
                return _partyID;
            }
        } // PartyID

        /// <summary>
        /// Gets the Name property.
        /// </summary>
        /// <value>The value of the Name property.</value>
        public string Name
        {
            get
            {
                return _name;
            }
        } // Name

        /// <summary>
        /// Gets the Email property.
        /// </summary>
        /// <value>The value of the Email property.</value>
        public string Email
        {
            get
            {
                return _email;
            }
        } // Email

        /// <summary>
        /// Gets the ContactMechanismID property.
        /// </summary>
        /// <value>The value of the ContactMechanismID property.</value>
        public int ContactMechanismID
        {
            get
            {
                return _contactMechanismID;
            }
        } // ContactMechanismID

        #endregion

        protected override object GetIdValue()
        {
            return _id;
        }

        #region Factory methods region:

        /// <summary>
        /// Factory method. Loads a <see cref="AlertEmailAddress"/> object from a data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="AlertEmailAddress"/> object.</returns>
        internal static AlertEmailAddress GetAlertEmailAddress(SafeDataReader dr)
        {
            return new AlertEmailAddress(dr);
        } // GetAlertEmailAddress

        #endregion

        #region Constructor(s) region:

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertEmailAddress"/> class from a data reader.
        /// <remarks> This constructor is private, always use the Factory methods to create/get new objects. </remarks>
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private AlertEmailAddress(SafeDataReader dr)
        {
            Fetch(dr);
        } // AlertEmailAddress

        #endregion

        #region Data Access region:

        #region Data Access - Fetch region:

        /// <summary>
        /// Loads a <see cref="AlertEmailAddress"/> object from the given data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        } // Fetch

        /// <summary>
        /// Loads this <see cref="AlertEmailAddress"/> object data.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("ID");
            _entity = dr.GetString("Entity");
            _partyID = dr.GetInt32("PartyID");
            _name = dr.GetString("Name");
            _email = dr.GetString("Email");
            // A NULL in any column reads as 0 or an empty string through SafeDataReader rather
            // than throwing.
            _contactMechanismID = dr.GetInt32("ContactMechanismID");
        } // FetchObject

        /// <summary>
        /// Loads the <see cref="AlertEmailAddress"/> object's child objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        } // FetchChildren

        #endregion

        #endregion
    } // AlertEmailAddress
}
