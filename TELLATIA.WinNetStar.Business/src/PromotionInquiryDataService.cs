/*
 * Sends a promotion query or a promotion-parts query to a WCF promotion inquiry service and turns
 * the reply into data the rest of the program can use. Execute builds a PromotionInquiryClient
 * from the credential's URL and user data. It attaches an endpoint behavior named after the
 * operation and makes the call inside an OperationContextScope. Each reply goes through
 * CheckResponseForError, which throws unless the return code description is "OK". A promotions
 * reply then becomes a CSPS_Promotions object tree through CreatePromotionsBO, and a parts reply
 * becomes a two-table DataSet through CreatePromoPartsDataset. CreatePromotionsDataset lays out
 * the same promotions reply as a five-table related DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using TELLATIA.WinNetStar.Business;
using TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// The only state kept between calls is sPromotionCode. Each Execute call builds and closes its
    /// own client, so no connection outlives a call.
    /// </summary>
    public class PromotionInquiryDataService {
        /// <summary>
        /// Holds parameters[2] from the latest Execute call. Only the getPromotions branch reads
        /// it, as the optional promotion filter.
        /// </summary>
        private string sPromotionCode = string.Empty;

        /// <summary>
        /// Member names reach SimpleEndpointBehavior through op.ToString(), so renaming a member
        /// changes the text that behavior receives.
        /// </summary>
        public enum WebServiceOperation {
            getPromotions,
            getPromoParts
        }

        /// <summary>
        /// The meaning of the parameters depends on op. getPromotions reads parameters[2] as an
        /// optional promotion code. getPromoParts reads [0] as the promotion code, [1] as the group
        /// name and [2] as the last row. The result is a CSPS_Promotions for getPromotions and a
        /// DataSet for getPromoParts, typed as object, so callers cast it.
        /// </summary>
        public object Execute(WebServiceOperation op, string[] parts, string[] parameters, CSPS_Credential credentials) {

            // Placeholder result, returned unchanged only when op matches neither case of the
            // switch.
            object result = new object();

            // This read happens before the try block and before any client exists. An array
            // shorter than three entries throws IndexOutOfRangeException here, so both operations
            // need at least three entries.
            sPromotionCode = parameters[2];


            try {

                // "PromotionInquiry" selects the client endpoint configuration, while the address
                // comes from the credentials, so one configuration can target different service
                // URLs.
                PromotionInquiryClient obj = new PromotionInquiryClient("PromotionInquiry", credentials.URL_Promotions);
                // The behavior gets the credentials and the operation name, e.g. "getPromoParts".
                // WCF applies endpoint behaviors when the channel factory opens, so this must come
                // before the channel is used below.
                obj.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, op.ToString()));
                // The same user ID is also passed as the first argument of each service call
                // below.
                obj.ClientCredentials.UserName.UserName = credentials.UserID;
                obj.ClientCredentials.UserName.Password = credentials.UserPassword;


                // The scope makes this channel's OperationContext current for the calls inside it.
                // Disposing the scope at the end of the block restores the previous context, even
                // when an exception leaves the block.
                using (OperationContextScope scope = new OperationContextScope(obj.InnerChannel)) {

                    switch (op) {
                        case WebServiceOperation.getPromotions:
                            // Retail and contract codes are always sent as null, so the request is
                            // narrowed only by customer prefix, customer code and the optional
                            // promotion code.
                            getPromotionsType typegetPromotions = new getPromotionsType();

                            typegetPromotions.customerPrefix = credentials.CustomerPrefix;
                            typegetPromotions.customerCode = credentials.CustomerCode;
                            typegetPromotions.retailCode = null;
                            typegetPromotions.contractCode = null;
                            // An empty or null parameter leaves promotionCode null, so no
                            // promotion code is set on the request rather than an empty one.
                            if (!String.IsNullOrEmpty(sPromotionCode))
                            {
                                typegetPromotions.promotionCode = sPromotionCode;
                            }
                            else { typegetPromotions.promotionCode = null; }

                            getPromotionsResponseType responseget = obj.getPromotions(credentials.UserID, credentials.DMSSource, typegetPromotions);

                            // The client is closed right after the reply arrives and before the
                            // reply is checked or converted.
                            obj.Close();

                            // Any description other than "OK" throws here, so conversion only runs
                            // on successful replies.
                            CheckResponseForError(responseget.returnCode.description);

                            // The customer code is used both to look up order type descriptions
                            // and to stamp every object created.
                            result = CreatePromotionsBO(responseget, credentials.CustomerCode);

                            break;

                        case WebServiceOperation.getPromoParts:

                            // Builds the parts request for one group of one promotion.
                            getPromoPartsType getTypeGetPromoParts = new getPromoPartsType();

                            getTypeGetPromoParts.customerPrefix = credentials.CustomerPrefix;
                            getTypeGetPromoParts.customerCode = credentials.CustomerCode;
                            getTypeGetPromoParts.promotionCode = parameters[0];
                            getTypeGetPromoParts.groupName = parameters[1];
                            // The requested row window always starts at row 1; only its end
                            // varies.
                            getTypeGetPromoParts.rowIdFrom = "1";

                            // Convert.ToInt32 returns 0 for null and throws FormatException for
                            // non-numeric text. That exception leaves through the generic catch
                            // below.
                            int maxrowId = Convert.ToInt32(parameters[2]);            
                            // Clamps the last row to 1..1000. "0", "-5" and "5000" all send
                            // "1000", while "250" sends "250". The non-short-circuit | evaluates
                            // both comparisons, which has no side effects with plain ints.
                            if((maxrowId < 1)| (maxrowId > 1000))
                            {                
                            getTypeGetPromoParts.rowIdTo = "1000";                
                            }
                            else
                            {
                            // When the value is in range, the caller's original string is sent
                            // rather than maxrowId formatted again.
                            getTypeGetPromoParts.rowIdTo = parameters[2];
                            }             

                            // The request carries the customer prefix and code, the promotion and
                            // group from parameters[0] and [1], and the row window 1 to the
                            // clamped bound.
                            getPromoPartsResponseType responsePromoPar = obj.getPromoParts(credentials.UserID, credentials.DMSSource, getTypeGetPromoParts);

                            obj.Close();

                            // The same "OK" check as the promotions branch, before any table is
                            // built.
                            CheckResponseForError(responsePromoPar.returnCode.description);

                            // Parts replies are returned as a DataSet, not as business objects.
                            result = CreatePromoPartsDataset(responsePromoPar);

                            break;
                    }
                }
            }
            catch (System.TimeoutException ex) {
                // Only the timeout's message text is carried into the new exception, after a fixed
                // support notice and a newline. An exception thrown inside this catch is not
                // caught by the catch clause that follows.
                throw new Exception("Query timeout exceeded.  Please contact IXRAREX CSPS Customer Support" + System.Environment.NewLine + ex.Message);                
            }
            catch (Exception ex) {
                // Every other failure leaves with its original exception type. This includes the
                // error text from CheckResponseForError, a FormatException from the row bound and
                // communication faults.
                throw ex;
            }

            // Reached only when the call, the check and the conversion all succeed.
            return result;

        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "ok" or "OK " also throws, and so does a
        /// null description.
        /// </summary>
        private void CheckResponseForError(string description) {
            if (description != "OK") {
                throw new Exception(description);
            }
        }

        /// <summary>
        /// Builds a DataSet named "response" with a PromoParts table (one row per part) and a
        /// Scales table (one row per scale level), linked by rowId. For example, a part with rowId
        /// 4 and two scale levels gives one PromoParts row and two Scales rows, both with rowId 4.
        /// </summary>
        private DataSet CreatePromoPartsDataset(getPromoPartsResponseType response) {
            DataSet ds = new DataSet("response");
            DataTable dt = new DataTable("PromoParts");
            dt.Columns.AddRange(new DataColumn[] {new DataColumn{
                    ColumnName = "rowId",
                    DataType = typeof(int),
                    Caption  = "Row ID"},
                new DataColumn{
                    ColumnName = "part",
                    DataType = typeof(string),
                    Caption  = "Part"},
                new DataColumn{
                    ColumnName = "scaleType",
                    DataType = typeof(string),
                    Caption  = "Scale Type"}});

            DataTable dt2 = new DataTable("Scales");
            dt2.Columns.AddRange(new DataColumn[] {new DataColumn{
                    ColumnName = "rowId",
                    DataType = typeof(int),
                    Caption  = "Row ID"},
                new DataColumn {
                    ColumnName = "scaleFrom",
                    DataType = typeof(decimal),
                    Caption  = "Scale From"},
                new DataColumn {
                    ColumnName = "scalePrice",
                    DataType = typeof(decimal),
                    Caption  = "Promotional Price"},
                new DataColumn {
                    ColumnName = "scaleTermCode",
                    DataType = typeof(string),
                    Caption  = "Payment Term Code"},
                new DataColumn {
                    ColumnName = "scaleTerm",
                    DataType = typeof(string),
                    Caption  = "Payment Term Description"},
                new DataColumn {
                    ColumnName = "limitQuantity",
                    DataType = typeof(string),
                    Caption  = "Max Parts Quantity"}});

            // The loop expects response.promotionParts to be non-null. An empty array yields two
            // empty tables, and the relation is still added.
            foreach(getPromoPartsResponseTypePartRow row in response.promotionParts) {
                DataRow newRow = dt.NewRow();
                // rowId becomes the parent key of the relation added below, so it must be unique
                // across parts. A duplicate makes ds.Relations.Add throw when it builds the unique
                // constraint.
                newRow["rowId"] = row.rowId;
                newRow["part"] = row.part;
                newRow["scaleType"] = row.scaleType;
                dt.Rows.Add(newRow);

                // A part without scale levels produces no Scales rows.
                if(row.scaleLevel != null) {
                    foreach(getPromoPartsResponseTypePartRowScaleLevel schedule in row.scaleLevel) {
                        DataRow scaleNewRow = dt2.NewRow();
                        // Each scale row copies its part's rowId, which is how child rows point
                        // back to their parent.
                        scaleNewRow["rowId"] = row.rowId;
                        scaleNewRow["scaleFrom"] = schedule.scaleFrom;
                        scaleNewRow["scalePrice"] = schedule.scalePrice;
                        scaleNewRow["scaleTermCode"] = schedule.scaleTermCode;
                        scaleNewRow["scaleTerm"] = schedule.scaleTerm;
                        // If the limit is unspecified, the cell stays DBNull instead of holding a
                        // default value. When a limit is set, it is stored as text because the
                        // column is typed string.
                        if(schedule.limitQuantitySpecified) {
                            scaleNewRow["limitQuantity"] = schedule.limitQuantity;
                        }
                        dt2.Rows.Add(scaleNewRow);
                    }
                }
            }
            // Both tables must be in the same DataSet before the DataRelation is added, otherwise
            // Relations.Add throws.
            ds.Tables.Add(dt);
            ds.Tables.Add(dt2);

            // By default the relation also creates a unique constraint on PromoParts.rowId and a
            // foreign-key constraint on Scales.rowId.
            DataRelation relation = new DataRelation("Promotion Scales",dt.Columns["rowId"],dt2.Columns["rowId"]);
            ds.Relations.Add(relation);

            return ds;
        }

        /// <summary>
        /// Lays out a promotions reply as five tables keyed by promotionCode: Promotions,
        /// OrderTypes, PromotionGroup, Vendor and Scale. The vendor and scale tables are also keyed
        /// by groupName. For example, one promotion with two order types and one group holding
        /// three scale levels and one vendor gives 1, 2, 1, 1 and 3 rows.
        /// </summary>
        private DataSet CreatePromotionsDataset(getPromotionsResponseType response) {
            DataSet ds = new DataSet("response");
            DataTable dt = new DataTable("Promotions");
            dt.Columns.AddRange(new DataColumn[] {new DataColumn{
                    ColumnName = "promotionCode",
                    DataType = typeof(string),
                    Caption  = "Promotion Code"},
                new DataColumn{
                    ColumnName = "promotionName",
                    DataType = typeof(string),
                    Caption  = "Promotion Name"},
                new DataColumn {
                    ColumnName = "promotionType",
                    DataType = typeof(string),
                    Caption  = "Promotion Type"},
                new DataColumn {
                    ColumnName = "promotionTypeDesc",
                    DataType = typeof(string),
                    Caption  = "Promotion Type Description"},
                new DataColumn {
                    ColumnName = "startValidity",
                    DataType = typeof(DateTime),
                    Caption  = "Start Validity"},
                new DataColumn {
                    ColumnName = "endValidity",
                    DataType = typeof(DateTime),
                    Caption  = "End Validity"},
                new DataColumn {
                    ColumnName = "promoMessage",
                    DataType = typeof(string),
                    Caption  = "Promotion Message"},
                new DataColumn {
                    ColumnName = "currency",
                    DataType = typeof(string),
                    Caption  = "Currency"},
                new DataColumn {
                    ColumnName = "flagSubstituting",
                    DataType = typeof(bool),
                    Caption  = "Part Substitution"},
                new DataColumn {
                    ColumnName = "lastUpdate",
                    DataType = typeof(DateTime),
                    Caption  = "Last Update"},
                new DataColumn {
                    ColumnName = "minOrder",
                    DataType = typeof(decimal),
                    Caption  = "Minimum Order Amount"},
                new DataColumn {
                    ColumnName = "minQuantity",
                    DataType = typeof(int),
                    Caption  = "Minimum Order Quantity"},
                new DataColumn {
                    ColumnName = "maxFence",
                    DataType = typeof(string),
                    Caption  = "Max Fence"},
                new DataColumn {
                    ColumnName = "currentFence",
                    DataType = typeof(int),
                    Caption  = "Current Fence"},
                new DataColumn {
                    ColumnName = "commitment_enrollFrom",
                    DataType = typeof(DateTime),
                    Caption  = "Commitment Enrollment Start Period"},
                new DataColumn {
                    ColumnName = "commitment_enrollTo",
                    DataType = typeof(DateTime),
                    Caption  = "Commitment Enrollment End Period"},
                new DataColumn {
                    ColumnName = "commitment_level",
                    DataType = typeof(decimal),
                    Caption  = "Committed Level"},
                new DataColumn {
                    ColumnName = "commitment_perc",
                    DataType = typeof(decimal),
                    Caption  = "Committed Pct"}});

            // One row for each order type code of each promotion.
            DataTable dt2 = new DataTable("OrderTypes");
            dt2.Columns.AddRange(new DataColumn[] {new DataColumn{
                    ColumnName = "promotionCode",
                    DataType = typeof(string),
                    Caption  = "Promotion Code"},
                new DataColumn{
                    ColumnName = "orderType",
                    DataType = typeof(int),
                    Caption  = "Order Type"}});

            // One row per group. scaleType and applyDFS are filled only when the group carries a
            // scaleList.
            DataTable dt3 = new DataTable("PromotionGroup");
            dt3.Columns.AddRange(new DataColumn[] {new DataColumn{
                    ColumnName = "promotionCode",
                    DataType = typeof(string),
                    Caption  = "Promotion Code"},
                new DataColumn{
                    ColumnName = "groupName",
                    DataType = typeof(string),
                    Caption  = "Group Name"},
                new DataColumn{
                    ColumnName = "numOfParts",
                    DataType = typeof(int),
                    Caption  = "Number of Parts"},
                new DataColumn{
                    ColumnName = "scaleType",
                    DataType = typeof(string),
                    Caption  = "Scale Type"},
                new DataColumn {
                    ColumnName = "applyDFS",
                    DataType = typeof(string),
                    Caption  = "Apply DFS"}});

            DataTable dt4 = new DataTable("Vendor");
            dt4.Columns.AddRange(new DataColumn[] {new DataColumn {
                    ColumnName = "promotionCode",
                    DataType = typeof(string),
                    Caption  = "Promotion Code"},
                new DataColumn {
                    ColumnName = "groupName",
                    DataType = typeof(string),
                    Caption  = "Group Name"},
                new DataColumn {
                    ColumnName = "vendorCode",
                    DataType = typeof(string),
                    Caption  = "Vendor Code"},
                new DataColumn {
                    ColumnName = "vendor",
                    DataType = typeof(string),
                    Caption  = "Vendor Name"}});

            DataTable dt5 = new DataTable("Scale");
            dt5.Columns.AddRange(new DataColumn[] {new DataColumn {
                    ColumnName = "promotionCode",
                    DataType = typeof(string),
                    Caption  = "Promotion Code"},
                new DataColumn {
                    ColumnName = "groupName",
                    DataType = typeof(string),
                    Caption  = "Group Name"},
                new DataColumn {
                    ColumnName = "scaleFrom",
                    DataType = typeof(decimal),
                    Caption  = "Scale From"},
                new DataColumn {
                    ColumnName = "scalePerc",
                    DataType = typeof(decimal),
                    Caption  = "Scale Perc"},
                new DataColumn {
                    ColumnName = "scaleTermCode",
                    DataType = typeof(string),
                    Caption  = "Scale Term Code"},
                new DataColumn {
                    ColumnName = "scaleTerm",
                    DataType = typeof(string),
                    Caption  = "Scale Term"}});

            // The loop expects response.promotionList to be non-null. An empty list gives five
            // empty tables that are still related.
            foreach(getPromotionsResponseTypePromotion promotion in response.promotionList) {
                DataRow promotionRow = dt.NewRow();
                promotionRow["promotionCode"] = promotion.promotionCode;
                promotionRow["promotionName"] = promotion.promotionName;
                promotionRow["promotionType"] = promotion.promotionType;
                promotionRow["promotionTypeDesc"] = promotion.promotionTypeDesc;
                promotionRow["startValidity"] = promotion.startValidity;
                promotionRow["endValidity"] = promotion.endValidity;
                promotionRow["currency"] = promotion.currency;
                promotionRow["flagSubstituting"] = promotion.flagSubstituting;
                promotionRow["lastUpdate"] = promotion.lastUpdate;

                // Each *Specified flag marks an optional element. When the flag is false, the cell
                // stays DBNull instead of taking the member's default value.
                if(promotion.minOrderSpecified) {
                    promotionRow["minOrder"] = promotion.minOrder;
                }
                if(promotion.minQuantitySpecified) {
                    promotionRow["minQuantity"] = promotion.minQuantity;
                }
                // maxFence has no flag and is copied as is into a string column.
                promotionRow["maxFence"] = promotion.maxFence;
                if(promotion.currentFenceSpecified) {
                    promotionRow["currentFence"] = promotion.currentFence;
                }
                if(promotion.commitment_enrollFromSpecified) {
                    promotionRow["commitment_enrollFrom"] = promotion.commitment_enrollFrom;
                }
                if(promotion.commitment_enrollToSpecified) {
                    promotionRow["commitment_enrollTo"] = promotion.commitment_enrollTo;
                }
                if(promotion.commitment_levelSpecified) {
                    promotionRow["commitment_level"] = promotion.commitment_level;
                }
                if(promotion.commitment_percSpecified) {
                    promotionRow["commitment_perc"] = promotion.commitment_perc;
                }
                promotionRow["promoMessage"] = promotion.promoMessage;

                // The parent row is added before its child rows. Row order here does not matter,
                // because the constraints that tie the tables only appear when the relations are
                // added at the end.
                dt.Rows.Add(promotionRow);

                // A promotion with no orderTypeList adds no OrderTypes rows.
                if(promotion.orderTypeList != null) {
                    foreach(int orderType in promotion.orderTypeList) {
                        DataRow orderTypeRow = dt2.NewRow();
                        orderTypeRow["promotionCode"] = promotion.promotionCode;
                        orderTypeRow["orderType"] = orderType;
                        dt2.Rows.Add(orderTypeRow);
                    }
                }

                if(promotion.promotionGroupList != null) {
                    foreach(promotionGroupListTypePromotionGroup group in promotion.promotionGroupList) {

                        DataRow groupRow = dt3.NewRow();
                        groupRow["promotionCode"] = promotion.promotionCode;
                        groupRow["groupName"] = group.groupName;
                        groupRow["numOfParts"] = group.numOfParts;

                        // A group without a scaleList keeps scaleType and applyDFS as DBNull and
                        // adds no Scale rows.
                        if(group.scaleList != null) {
                            groupRow["scaleType"] = group.scaleList.scaleType;
                            groupRow["applyDFS"] = group.scaleList.applyDFS;

                            // A scaleList with no levels adds no scale rows here.
                            if (group.scaleList.scaleLevel != null)
                            foreach(promotionGroupListTypePromotionGroupScaleListScaleLevel scaleLevel in group.scaleList.scaleLevel) {
                                DataRow scaleRow = dt5.NewRow();
                                scaleRow["promotionCode"] = promotion.promotionCode;
                                scaleRow["groupName"] = group.groupName;
                                scaleRow["scaleFrom"] = scaleLevel.scaleFrom;
                                scaleRow["scalePerc"] = scaleLevel.scalePerc;
                                scaleRow["scaleTermCode"] = scaleLevel.scaleTermCode;
                                scaleRow["scaleTerm"] = scaleLevel.scaleTerm;
                                dt5.Rows.Add(scaleRow);
                            }
                        }

                        // The group row is added after its scale rows, which is fine because no
                        // foreign-key constraint exists yet.
                        dt3.Rows.Add(groupRow);
                        // Vendor rows copy both promotionCode and groupName so they can join on
                        // the two-column key below.
                        if(group.vendorList != null) {
                            foreach(promotionGroupListTypePromotionGroupVendorElement vendor in group.vendorList) {
                                DataRow venRow = dt4.NewRow();
                                venRow["promotionCode"] = promotion.promotionCode;
                                venRow["groupName"] = group.groupName;
                                venRow["vendorCode"] = vendor.vendorCode;
                                venRow["vendor"] = vendor.vendor;
                                dt4.Rows.Add(venRow);
                            }
                        }
                    }
                }
            }
            // All five tables are added before any relation is built, because a DataRelation needs
            // its tables in the same DataSet.
            ds.Tables.Add(dt);
            ds.Tables.Add(dt2);
            ds.Tables.Add(dt3);
            ds.Tables.Add(dt4);
            ds.Tables.Add(dt5);

            DataRelation relation;

            // Each relation adds a unique constraint on its parent columns by default. Promotion
            // codes must therefore be distinct in Promotions, or this Relations.Add throws.
            relation = new DataRelation("Promotion Order Types", dt.Columns["promotionCode"], dt2.Columns["promotionCode"]);
            ds.Relations.Add(relation);

            // PromotionGroup rows can repeat a promotionCode; only the parent side here needs
            // uniqueness.
            relation = new DataRelation("Promotion Groups", dt.Columns["promotionCode"], dt3.Columns["promotionCode"]);
            ds.Relations.Add(relation);

            // Group-level children are keyed by the pair (promotionCode, groupName), so a group
            // name only needs to be unique within its promotion. A repeated pair makes the next
            // Relations.Add throw.
            DataColumn[] fromColumns = new DataColumn[2];
            fromColumns[0] = dt3.Columns["promotionCode"];
            fromColumns[1] = dt3.Columns["groupName"];
            DataColumn[] toColumns = new DataColumn[2];
            toColumns[0] = dt5.Columns["promotionCode"];
            toColumns[1] = dt5.Columns["groupName"];
            relation = new DataRelation("Promotion Scales", fromColumns, toColumns);
            ds.Relations.Add(relation);

            // fromColumns is reused as the parent key, while toColumns is refilled with Vendor's
            // columns.
            toColumns[0] = dt4.Columns["promotionCode"];
            toColumns[1] = dt4.Columns["groupName"];
            relation = new DataRelation("Promotion Vendors", fromColumns,toColumns);
            ds.Relations.Add(relation);

            return ds;
        }

        /// <summary>
        /// Builds a CSPS_Promotions collection with one CSPS_Promotion per promotion. Each
        /// promotion holds PromotionGroups, and each group holds its scales and vendors. The
        /// customer code, promotion code and group name are copied onto every child object.
        /// </summary>
        private object CreatePromotionsBO(getPromotionsResponseType response, string customerCode) {

            CSPS_Promotions csps_promotions = CSPS_Promotions.NewCSPS_Promotions();

            // The customer's order type configuration is loaded once, before the loop, and reused
            // for every promotion. When it is null, descriptions stay empty and entries read like
            // "3 ()".
            CSPS_Config_OrderTypes orderTypeList = CSPS_Config_OrderTypes.GetCSPS_Config_OrderTypes(customerCode);

            foreach(getPromotionsResponseTypePromotion promotion in response.promotionList) {

                CSPS_Promotion csps_promotion = csps_promotions.AddNew();
                csps_promotion.CustomerCode = customerCode;
                csps_promotion.PromotionCode = promotion.promotionCode;
                csps_promotion.PromotionName = promotion.promotionName;
                csps_promotion.PromotionType = promotion.promotionType;
                csps_promotion.PromotionTypeDesc = promotion.promotionTypeDesc;
                // These conversions use the current thread culture. Start and end validity keep
                // only the date part, while lastUpdate keeps both date and time.
                csps_promotion.StartValidityString = promotion.startValidity.ToShortDateString();
                csps_promotion.EndValidityString = promotion.endValidity.ToShortDateString();
                csps_promotion.Currency = promotion.currency;
                csps_promotion.FlagSubstituting = promotion.flagSubstituting;

                csps_promotion.LastUpdateString = promotion.lastUpdate.ToString();

                csps_promotion.PromotionMessage = promotion.promoMessage;

                // When the reply has no orderTypeList, OrderTypes is not assigned on the new
                // promotion.
                if(promotion.orderTypeList != null) {
                        string ot = string.Empty;

                        foreach(int order_type in promotion.orderTypeList) {
                            string desc = string.Empty;
                            if (orderTypeList != null)
                            {
                                desc = orderTypeList.FindByCode(order_type).Description;
                            }
                            // Appends each code with its description in parentheses, followed by
                            // ", ".
                            ot = ot + order_type.ToString() + " (" + desc + "), ";
                        }
                        // Trims the trailing ", " left by the loop, e.g. "3 (Stock), 7 (Rush), "
                        // becomes "3 (Stock), 7 (Rush)". An empty orderTypeList leaves ot empty,
                        // and it is kept as is.
                        if (ot.Length >= 2)
                        ot = ot.Substring(0, ot.Length - 2);
                        csps_promotion.OrderTypes = ot;
                }

                // Optional values are assigned only when their flags are set. Otherwise the
                // properties keep whatever value a new CSPS_Promotion starts with.
                if(promotion.minOrderSpecified) {
                    csps_promotion.MinOrder = Convert.ToDecimal(promotion.minOrder);
                }
                if(promotion.minQuantitySpecified) {
                    csps_promotion.MinQuantity = Convert.ToInt32(promotion.minQuantity);
                }
                // maxFence has no flag and is always copied.
                csps_promotion.MaxFence = promotion.maxFence;
                if(promotion.currentFenceSpecified) {
                    csps_promotion.CurrentFence = Convert.ToInt32(promotion.currentFence);
                }
                if(promotion.commitment_enrollFromSpecified) {
                    // Commitment dates are turned into text with Convert.ToString, which uses the
                    // current culture.
                    csps_promotion.CommittmentEnrollFromString = Convert.ToString(promotion.commitment_enrollFrom);
                }
                if(promotion.commitment_enrollToSpecified) {
                    csps_promotion.CommittmentEnrollToString = Convert.ToString(promotion.commitment_enrollTo);
                }
                if(promotion.commitment_levelSpecified) {
                    csps_promotion.CommittmentLevel = Convert.ToDecimal(promotion.commitment_level);
                }
                if(promotion.commitment_percSpecified) {
                    csps_promotion.CommittmentPerc = Convert.ToDecimal(promotion.commitment_perc);
                }

                // A promotion with no promotionGroupList gets no groups.
                if(promotion.promotionGroupList != null) {
                    foreach(promotionGroupListTypePromotionGroup group in promotion.promotionGroupList) {

                        // AddNew creates the group and attaches it to this promotion. Scales and
                        // vendors below are added to the group the same way.
                        CSPS_PromotionGroup csps_group = csps_promotion.PromotionGroups.AddNew();
                        csps_group.CustomerCode = customerCode;
                        csps_group.PromotionCode = promotion.promotionCode;
                        csps_group.GroupName = group.groupName;
                        csps_group.NumberOfParts = Convert.ToInt32(group.numOfParts);
                        // ScaleType and ApplyDFS are set only for groups that carry a scaleList.
                        if(group.scaleList != null) {
                        csps_group.ScaleType = group.scaleList.scaleType;
                        csps_group.ApplyDFS = group.scaleList.applyDFS;

                            // A scaleList with no levels adds no scales here.
                            if (group.scaleList.scaleLevel != null)
                            foreach(promotionGroupListTypePromotionGroupScaleListScaleLevel scaleLevel in group.scaleList.scaleLevel) {

                                CSPS_PromotionGroupScale csps_scale = csps_group.PromotionGroupScales.AddNew();
                                csps_scale.CustomerCode = customerCode;
                                csps_scale.PromotionCode = promotion.promotionCode;
                                csps_scale.GroupName = group.groupName;
                                csps_scale.ScaleFrom = scaleLevel.scaleFrom;
                                csps_scale.ScalePerc = scaleLevel.scalePerc;
                                csps_scale.ScaleTermCode = scaleLevel.scaleTermCode;
                                csps_scale.ScaleTerm = scaleLevel.scaleTerm;


                            }
                        }

                        // A group with no vendorList gets no vendors.
                        if(group.vendorList != null) {
                            foreach(promotionGroupListTypePromotionGroupVendorElement vendor in group.vendorList) {

                                CSPS_PromotionGroupVendor csps_vendor = csps_group.PromotionGroupVendors.AddNew();
                                csps_vendor.CustomerCode = customerCode;
                                csps_vendor.PromotionCode = promotion.promotionCode;
                                csps_vendor.GroupName = group.groupName;
                                csps_vendor.VendorCode = vendor.vendorCode;
                                csps_vendor.VendorName = vendor.vendor;


                            }
                        }
                    }
                }
            }

            // Returned as object; Execute passes it to the caller, who casts it to
            // CSPS_Promotions.
            return csps_promotions;
        }
    }
}
