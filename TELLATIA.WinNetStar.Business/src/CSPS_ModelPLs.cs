/*
 * Defines a child list of CSPS_ModelPL items. An internal factory creates it empty and the
 * constructor marks it as a child, so it sits inside a parent; CSPS_PartGeneral holds one as
 * ModelPLs. AddNewCore lets data binding append new items made by the item's own factory.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_ModelPL List of child objects
    /// </summary>
    [Serializable()]
    public class CSPS_ModelPLs : BusinessListBase<CSPS_ModelPLs, CSPS_ModelPL>
    {
        protected override object AddNewCore()
        {
            CSPS_ModelPL item = CSPS_ModelPL.NewCSPS_ModelPL();
            base.Add(item);
            return item;
        }

        #region Factory methods
        internal static CSPS_ModelPLs NewCSPS_ModelPLs()
        {
            return new CSPS_ModelPLs();
        }

        private CSPS_ModelPLs()
        {
            MarkAsChild();
        }
        #endregion
    }
}
