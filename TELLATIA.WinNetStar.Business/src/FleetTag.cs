using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FleetTag (read only object).<br/>
    /// This is a generated <see cref="FleetTag"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="FleetTags"/> collection.
    /// </remarks>
    [Serializable]
    public class FleetTag : ReadOnlyBase<FleetTag>
    {
        #region Business Properties

        /// <summary>
        /// Key of the tag. GetIdValue uses it for equality.
        /// </summary>
        private int _fieldId;

        /// <summary>
        /// Gets the Field Id.
        /// </summary>
        [DataObjectField(true, false)]
        public int FieldId
        {
            // With the second argument true, a denied read throws instead of returning 0.
            get { return CanReadProperty("FieldId", true) ? _fieldId : 0; }
        }

        private int _orderNum = 0;
        /// <summary>
        /// Gets the Order Num.
        /// </summary>
        /// <value>The Order Num.</value>
        public int OrderNum
        {
            get { return CanReadProperty("OrderNum", true) ? _orderNum : 0; }
        }

        private string _tagName = string.Empty;
        /// <summary>
        /// Gets the Tag Name.
        /// </summary>
        /// <value>The Tag Name.</value>
        public string TagName
        {
            get { return CanReadProperty("TagName", true) ? _tagName : string.Empty; }
        }

        /// <summary>
        /// Kept as the raw database string. No conversion to bool is done here.
        /// </summary>
        private string _active = string.Empty;
        /// <summary>
        /// Gets the Active.
        /// </summary>
        /// <value>The Active.</value>
        public string Active
        {
            get { return CanReadProperty("Active", true) ? _active : string.Empty; }
        }

        private string _tagType = string.Empty;
        /// <summary>
        /// Gets the Tag Type.
        /// </summary>
        /// <value>The Tag Type.</value>
        public string TagType
        {
            get { return CanReadProperty("TagType", true) ? _tagType : string.Empty; }
        }

        private int _parentTag = 0;
        /// <summary>
        /// Gets the Parent Tag.
        /// </summary>
        /// <value>The Parent Tag.</value>
        public int ParentTag
        {
            get { return CanReadProperty("ParentTag", true) ? _parentTag : 0; }
        }

        private string _format = string.Empty;
        /// <summary>
        /// Gets the Format.
        /// </summary>
        /// <value>The Format.</value>
        public string Format
        {
            get { return CanReadProperty("Format", true) ? _format : string.Empty; }
        }

        /// <summary>
        /// A string, not a number. It is loaded as text and never parsed here.
        /// </summary>
        private string _length = string.Empty;
        /// <summary>
        /// Gets the Length.
        /// </summary>
        /// <value>The Length.</value>
        public string Length
        {
            get { return CanReadProperty("Length", true) ? _length : string.Empty; }
        }

        private string _typeReq = string.Empty;
        /// <summary>
        /// Gets the Type Req.
        /// </summary>
        /// <value>The Type Req.</value>
        public string TypeReq
        {
            get { return CanReadProperty("TypeReq", true) ? _typeReq : string.Empty; }
        }

        private string _map2property = string.Empty;
        /// <summary>
        /// Gets the Map2property.
        /// </summary>
        /// <value>The Map2property.</value>
        public string Map2property
        {
            get { return CanReadProperty("Map2property", true) ? _map2property : string.Empty; }
        }

        private string _ocurr = string.Empty;
        /// <summary>
        /// Gets the Ocurr.
        /// </summary>
        /// <value>The Ocurr.</value>
        public string Ocurr
        {
            get { return CanReadProperty("Ocurr", true) ? _ocurr : string.Empty; }
        }

        private string _comments = string.Empty;
        /// <summary>
        /// Gets the Comments.
        /// </summary>
        /// <value>The Comments.</value>
        public string Comments
        {
            get { return CanReadProperty("Comments", true) ? _comments : string.Empty; }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        /// <returns>The Field Id.</returns>
        protected override object GetIdValue()
        {
            // Two tags with the same FieldId count as equal under CSLA.
            return _fieldId;
        }
        #endregion

        #region  Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="FleetTag"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="FleetTag"/> object.</returns>
        internal static FleetTag GetFleetTag(SafeDataReader dr)
        {
            // The reader must be on a row. Only FleetTags.ExecuteFetch calls this, inside its Read
            // loop.
            return new FleetTag(dr);
        }
        #endregion

        #region Object Authorization

        /// <summary>
        /// Adds the object authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetTag"/> class from being created.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private FleetTag(SafeDataReader dr)
        {
            // No MarkAsChild or MarkOld is called, because a read-only object has no edit state.
            Fetch(dr);
        }
        #endregion

        #region Fetch

        /// <summary>
        /// Loads a <see cref="FleetTag"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">A SafeDataReader object pointing to the <see cref="FleetTag"/> to fetch.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // get child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Operation to get the object values from the SafeDataReader
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _fieldId = dr.GetInt32("fieldId");
            // Column names are mixed case. SafeDataReader matches them by name, and a NULL loads
            // as 0 or an empty string.
            this._orderNum = dr.GetInt32("orderNum");
            this._tagName = dr.GetString("tagName");
            this._active = dr.GetString("active");
            this._tagType = dr.GetString("tagType");
            this._parentTag = dr.GetInt32("ParentTag");
            this._format = dr.GetString("Format");
            this._length = dr.GetString("Length");
            this._typeReq = dr.GetString("typeReq");
            this._map2property = dr.GetString("map2property");
            this._ocurr = dr.GetString("Ocurr");
            this._comments = dr.GetString("Comments");
        }

        /// <summary>
        /// Loads child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
