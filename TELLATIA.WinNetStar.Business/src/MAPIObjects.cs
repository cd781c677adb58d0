/*
 * Wraps the Outlook object model so the business layer can compose and send mail, open blank
 * Outlook items, show stored items, and list contacts, calendar entries, tasks and mail folders.
 * Every entry point first calls GetNamespace, which starts a COM instance and logs on to MAPI. A
 * null namespace means Outlook could not be reached; depending on the method, this leads to a
 * mailto fallback, a thrown exception, or a null result. The list queries build filter strings,
 * either Jet-style bracketed property comparisons or DASL @SQL expressions, with user text passed
 * through EscapeFilterValue. They restrict a folder's Table or Items and hand the rows to
 * CreateCommoItem or CreateCalendarItems, which copy them into a CommunicationsItems collection.
 * Folder walks collect FolderStructure values whose EntryID and StoreID let SearchToValue reopen
 * each folder later.
 */
using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Interop.Outlook;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Keeps no fields, so each call reaches Outlook afresh through GetNamespace and no call
    /// depends on an earlier one.
    /// </summary>
    public static class MAPIObjects
    {
        /// <summary>
        /// Opens a new, unsent mail addressed to emailaddress in a non-modal Outlook window. When
        /// no namespace is available, it starts a mailto URI instead, relying on shell execution to
        /// hand it to the registered mail handler, with the literal texts Subject and Body filled
        /// in.
        /// </summary>
        public static void CreateEmailMessage(string emailaddress)
        {
            try
            {
                NameSpace outlookNameSpace = GetNamespace();
                // Null here means COM activation or logon failed inside GetNamespace, so the code
                // takes the mailto route.
                if (outlookNameSpace != null)
                {
                    var outlookMessage = (MailItem)outlookNameSpace.Application.CreateItem(OlItemType.olMailItem);
                    outlookMessage.To = emailaddress;
                    // Display(false) shows the item without blocking, so this method returns while
                    // the user is still editing.
                    outlookMessage.Display(false);
                }
                else
                {
                    Process objProcess = new Process();
                    var link = "mailto:" + emailaddress + "?subject=Subject&body=Body";
                    objProcess.StartInfo.FileName = link;
                    objProcess.Start();
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like the one-argument overload, except that bccOnly puts the address in BCC
        /// instead of To. The mailto fallback builds the same URI whatever bccOnly is.
        /// </summary>
        public static void CreateEmailMessage(string emailaddress, bool bccOnly)
        {
            try
            {
                NameSpace outlookNameSpace = GetNamespace();
                if (outlookNameSpace != null)
                {

                    var outlookMessage = (MailItem)outlookNameSpace.Application.CreateItem(OlItemType.olMailItem);
                    if (bccOnly)
                    {
                        outlookMessage.BCC = emailaddress;
                    }
                    else
                    {
                        outlookMessage.To = emailaddress;
                    }
                    outlookMessage.Display(false);
                }
                else
                {
                    Process objProcess = new Process();
                    var link = "mailto:" + emailaddress + "?subject=Subject&body=Body";
                    objProcess.StartInfo.FileName = link;
                    objProcess.Start();
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds an HTML mail with one attachment and sends it at once without showing it. Unlike
        /// the CreateEmailMessage overloads there is no mailto fallback, so a missing namespace
        /// raises an exception.
        /// </summary>
        public static void CreateSendEmailMessageWithAttachment(string emailaddress, string subject, string attachmentfilename, string body = "")
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (outlookNameSpace != null)
            {
                var outlookMessage = (MailItem)outlookNameSpace.Application.CreateItem(OlItemType.olMailItem);
                outlookMessage.Subject = subject;
                outlookMessage.To = emailaddress;

                outlookMessage.BodyFormat = OlBodyFormat.olFormatHTML;
                // BodyFormat is set to HTML before the body is assigned; with the default empty
                // body the message carries only the subject and attachment.
                outlookMessage.HTMLBody = body;

                // The three Missing.Value arguments leave attachment type, position and display
                // name to Outlook's defaults. If Add throws, Send is never reached and nothing is
                // sent.
                outlookMessage.Attachments.Add(attachmentfilename, Missing.Value, Missing.Value, Missing.Value);

                outlookMessage.Send();
            }
            else
            {
                throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
            }
        }

        /// <summary>
        /// Sends immediately with any number of attachments and no body. A null list sends a plain
        /// message, and each element must be a string or the foreach cast throws
        /// InvalidCastException before Send.
        /// </summary>
        public static void CreateSendEmailMessageWithAttachments(string emailaddress, string subject, ArrayList attachmentfilenames)
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (outlookNameSpace != null)
            {
                var outlookMessage = (MailItem)outlookNameSpace.Application.CreateItem(OlItemType.olMailItem);
                outlookMessage.Subject = subject;
                outlookMessage.To = emailaddress;

                if (attachmentfilenames != null)
                    foreach (string attachmentfilename in attachmentfilenames)
                        outlookMessage.Attachments.Add(attachmentfilename, Missing.Value, Missing.Value, Missing.Value);

                outlookMessage.Send();
            }
            else
            {
                throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
            }
        }

        /// <summary>
        /// Body-carrying variant of the previous overload: sets an HTML body, then attaches each
        /// path in list order. Exceptions, including the missing-Outlook one, reach the caller.
        /// </summary>
        public static void CreateSendEmailMessageWithAttachments(string emailaddress, string subject, string body, ArrayList attachmentfilenames)
        {
            try
            {
                NameSpace outlookNameSpace = GetNamespace();
                if (outlookNameSpace != null)
                {
                    var outlookMessage = (MailItem)outlookNameSpace.Application.CreateItem(OlItemType.olMailItem);
                    outlookMessage.Subject = subject;
                    outlookMessage.To = emailaddress;

                    outlookMessage.BodyFormat = OlBodyFormat.olFormatHTML;
                    outlookMessage.HTMLBody = body;

                    if (attachmentfilenames != null)
                        foreach (string attachmentfilename in attachmentfilenames)
                            outlookMessage.Attachments.Add(attachmentfilename, Missing.Value, Missing.Value, Missing.Value);

                    outlookMessage.Send();
                }
                else
                {
                    throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens a blank task form non-modally for the user to fill in; nothing is returned, so the
        /// caller cannot tell whether it was saved.
        /// </summary>
        public static void CreateTask()
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (outlookNameSpace != null)
            {
                var task = (TaskItem)outlookNameSpace.Application.CreateItem(OlItemType.olTaskItem);
                task.Display(false);
            }
            else
            {
                throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
            }

        }

        /// <summary>
        /// Appointment counterpart of CreateTask, with the same non-modal display and the same
        /// exception when Outlook is unreachable.
        /// </summary>
        public static void CreateAppointment()
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (outlookNameSpace != null)
            {
                var appointment = (AppointmentItem)outlookNameSpace.Application.CreateItem(OlItemType.olAppointmentItem);
                appointment.Display(false);
            }
            else
            {
                throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
            }
        }

        /// <summary>
        /// Contact counterpart of CreateTask.
        /// </summary>
        public static void CreateContact()
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (outlookNameSpace != null)
            {
                var contact = (ContactItem)outlookNameSpace.Application.CreateItem(OlItemType.olContactItem);
                contact.Display(false);
            }
            else
            {
                throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
            }
        }

        /// <summary>
        /// Displays an instance of a CommunicationsItem.
        /// </summary>
        /// <param name="entryid">The MAPI EntryID of the item</param>
        /// <param name="storeid">The MAPI StoreID of the item</param>
        /// <param name="messageclass">The message class of the item</param>
        public static void DisplayCommunicationsItem(string entryid, string storeid, string messageclass)
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (outlookNameSpace != null)
            {
                // Matching is exact and case-sensitive, so any message class other than these four
                // falls to default and nothing is shown.
                switch (messageclass)
                {
                    case "IPM.Note":
                        {
                            // GetItemFromID needs both ids; the cast throws InvalidCastException
                            // when the entry's real type doesn't match messageclass.
                            var item = (MailItem)outlookNameSpace.GetItemFromID(entryid, storeid);
                            item.Display(false);
                            break;
                        }
                    case "IPM.Appointment":
                        {
                            var item = (AppointmentItem)outlookNameSpace.GetItemFromID(entryid, storeid);
                            item.Display(false);
                            break;
                        }
                    case "IPM.Task":
                        {
                            var item = (TaskItem)outlookNameSpace.GetItemFromID(entryid, storeid);
                            item.Display(false);
                            break;
                        }
                    case "IPM.Contact":
                        {
                            var item = (ContactItem)outlookNameSpace.GetItemFromID(entryid, storeid);
                            item.Display(false);
                            break;
                        }
                    default:
                        break;
                }
            }
            else
            {
                throw new System.Exception("You must have Microsoft Outlook installed to use this feature.");
            }
        }


        /// <summary>
        /// Lists contacts from the default Contacts folder, optionally filtered by sSearch. Any
        /// failure yields null rather than an exception; this includes an unreachable Outlook,
        /// where the null namespace makes the first member access throw.
        /// </summary>
        public static CommunicationsItems GetMyContacts(string sSearch)
        {
            try
            {
                string storeid = string.Empty;
                string folderpath = string.Empty;
                string instantSearch = string.Empty;
                Table table;
                NameSpace outlookNameSpace = GetNamespace();
                CommunicationsItems commitems = CommunicationsItems.NewCommunicationsItems();
                Folder folder = (Folder)outlookNameSpace.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                storeid = folder.StoreID;
                folderpath = folder.FolderPath;
                if (!string.IsNullOrEmpty(sSearch))
                {
                    // With instant search enabled on the default store, the content-indexed
                    // ci_phrasematch operator is used. Otherwise a like '%text%' substring match
                    // is used on the same property tag.
                    if (outlookNameSpace.Session.DefaultStore.IsInstantSearchEnabled)
                    {
                        instantSearch = @"@SQL=""http://schemas.microsoft.com/mapi/proptag/0x0037001f"" ci_phrasematch '" + EscapeFilterValue(sSearch) + "'";
                    }
                    else
                    {
                        instantSearch = @"@SQL=""http://schemas.microsoft.com/mapi/proptag/0x0037001f"" like '%" + EscapeFilterValue(sSearch) + "%'";
                    }
                    // olUserItems limits the table to ordinary items, leaving hidden folder items
                    // out.
                    table = folder.GetTable(instantSearch, OlTableContents.olUserItems);
                }
                else
                    table = folder.GetTable(Missing.Value, OlTableContents.olUserItems);
                // Columns must be added before rows are read, because CreateCommoItem looks these
                // names up on each Row.
                Columns col = table.Columns;
                col.Add("PrimaryTelephoneNumber");
                col.Add("BusinessTelephoneNumber");
                col.Add("MobileTelephoneNumber");
                col.Add("HomeTelephoneNumber");
                col.Add("Email1Address");
                col.Add("MailingAddress");
                col.Add("JobTitle");
                // storeid and folderpath are copied onto every item so DisplayCommunicationsItem
                // can later reopen it by EntryID and StoreID.
                CreateCommoItem(commitems, table, storeid, folderpath);
                return commitems;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns appointments that start on or after startDate and end on or before endDate,
        /// optionally narrowed to subjects containing sSearch. An event that crosses either bound
        /// is left out, and errors produce null.
        /// </summary>
        public static CommunicationsItems GetMyCalendar(DateTime startDate, DateTime endDate, string sSearch)
        {
            try
            {
                string storeid = string.Empty;
                string folderpath = string.Empty;
                string instantSearch = string.Empty;
                string restriction = string.Empty;
                NameSpace outlookNameSpace = GetNamespace();
                CommunicationsItems commitems = CommunicationsItems.NewCommunicationsItems();
                Folder folder = (Folder)outlookNameSpace.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                storeid = folder.StoreID;
                folderpath = folder.FolderPath;
                // ToString("g") writes the current culture's short date and short time, so the
                // restriction compares against local-format strings; both comparisons are
                // inclusive.
                restriction = "[Start] >= '" + startDate.ToString("g") + "' AND [End] <= '" + endDate.ToString("g") + "'";
                Items outlookCalendarIncludingRecurringItems = folder.Items;
                // Outlook expands recurring appointments into separate occurrences only when
                // IncludeRecurrences is set and the collection is sorted by Start before Restrict,
                // so these steps must keep this order.
                outlookCalendarIncludingRecurringItems.IncludeRecurrences = true;
                outlookCalendarIncludingRecurringItems.Sort("[Start]");
                var filterOutlookCalendarIncludingRecurringItems = outlookCalendarIncludingRecurringItems.Restrict(restriction);
                var table = folder.GetTable(restriction, OlTableContents.olUserItems);
                if (!string.IsNullOrEmpty(sSearch))
                {
                    // The subject filter is applied to the already date-restricted Items, so every
                    // returned appointment meets both conditions.
                    instantSearch = @"@SQL=""urn:schemas:httpmail:subject"" like '%" + EscapeFilterValue(sSearch) + "%'";
                    var tbl = filterOutlookCalendarIncludingRecurringItems.Restrict(instantSearch);
                    CreateCalendarItems(commitems, tbl, storeid, folderpath);
                }
                else
                    CreateCalendarItems(commitems, filterOutlookCalendarIncludingRecurringItems, storeid, folderpath);
                return commitems;
            }

            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns tasks whose DueDate lies between the two dates' calendar days, in ascending due
        /// order, optionally narrowed by subject text; errors give null.
        /// </summary>
        public static CommunicationsItems GetMyTasks(DateTime dateFrom, DateTime dateTo, string sSearch)
        {
            try
            {
                string storeid = string.Empty;
                string folderpath = string.Empty;
                string instantSearch = string.Empty;
                string restriction = string.Empty;
                NameSpace outlookNameSpace = GetNamespace();
                CommunicationsItems commitems = CommunicationsItems.NewCommunicationsItems();
                Folder folder = (Folder)outlookNameSpace.Session.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
                storeid = folder.StoreID;
                folderpath = folder.FolderPath;

                // Only the date part of each bound is used, so any time of day on dateFrom or
                // dateTo has no effect; both comparisons are inclusive.
                restriction = "[DueDate] >= '" + dateFrom.ToShortDateString() + "' AND [DueDate] <= '" + dateTo.ToShortDateString() + "'";
                var table = folder.GetTable(restriction, OlTableContents.olUserItems);
                if (!string.IsNullOrEmpty(sSearch))
                {
                    instantSearch = @"@SQL=""urn:schemas:httpmail:subject"" like '%" + EscapeFilterValue(sSearch) + "%'";
                    var tble = table.Restrict(instantSearch);
                    // Sorting happens before CreateCommoItem reads the table, since rows are
                    // consumed in table order.
                    tble.Sort("[DueDate]", OlSortOrder.olAscending);
                    CreateCommoItem(commitems, tble, storeid, folderpath);
                }
                else
                {
                    table.Sort("[DueDate]", OlSortOrder.olAscending);
                    CreateCommoItem(commitems, table, storeid, folderpath);
                }

                return commitems;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Non Calendar.
        /// </summary>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="sSearch"></param>
        /// <returns></returns>
        public static CommunicationsItems SearchToValue(DateTime dateFrom, DateTime dateTo, string sSearch)
        {
            // Searches the Inbox, Sent Items and all their subfolders for items created in the
            // date range, optionally also matching sSearch in the plain-text body. Unlike the
            // other getters, errors propagate to the caller.
            DateTime dateFr = new DateTime();
            DateTime dateT = new DateTime();
            try
            {
                // Equal bounds are widened to the whole day: from and to both at 10:15 on day D
                // become D 00:00:00 through D 23:59:59. Distinct bounds are used as given.
                if (dateFrom == dateTo)
                {
                    dateFr = new DateTime(dateFrom.Year, dateFrom.Month, dateFrom.Day, 0, 0, 0);
                    dateT = new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, 23, 59, 59);
                }
                else
                {
                    dateFr = dateFrom;
                    dateT = dateTo;
                }
                string instantSearch = string.Empty;
                string sResrictDate = string.Empty;
                string storeid = string.Empty;
                NameSpace outlookNameSpace = GetNamespace();
                if (outlookNameSpace.Session.DefaultStore.IsInstantSearchEnabled)
                {
                    // Uses the same ci_phrasematch versus like choice as GetMyContacts, here
                    // applied to the textdescription body property.
                    instantSearch = @"@SQL=""urn:schemas:httpmail:textdescription"" ci_phrasematch '" + EscapeFilterValue(sSearch) + "'";
                }
                else
                {
                    instantSearch = @"@SQL=""urn:schemas:httpmail:textdescription"" like '%" + EscapeFilterValue(sSearch) + "%'";
                }
                // With no search text, the text filter is replaced by the date restriction itself,
                // so the second Restrict keeps every row the first one produced.
                if (string.IsNullOrEmpty(sSearch))
                {
                    instantSearch = "[CreationTime] >= '" + dateFr.ToShortDateString() + " " + dateFr.ToShortTimeString() + "' AND [CreationTime] <= '" + dateT.ToShortDateString() + " " + dateT.ToShortTimeString() + "'";
                }
                // The current culture's short date and short time strings are joined with a space,
                // matching the form used in the empty-search filter above.
                sResrictDate = "[CreationTime] >= '" + dateFr.ToShortDateString() + " " + dateFr.ToShortTimeString() + "' AND [CreationTime] <= '" + dateT.ToShortDateString() + " " + dateT.ToShortTimeString() + "'";
                CommunicationsItems commitems = CommunicationsItems.NewCommunicationsItems();
                // Folders are reopened one at a time by their stored ids rather than kept as COM
                // objects from the walk.
                ArrayList listFolders = EnumerateFoldersInInbox();
                foreach (FolderStructure folderStruct in listFolders)
                {
                    Folder folder = (Folder)outlookNameSpace.Session.GetFolderFromID(folderStruct.EntryID, folderStruct.StoreID);
                    var table = folder.GetTable(sResrictDate, OlTableContents.olUserItems);

                    // The date filter is applied by GetTable and the text filter by Restrict, so a
                    // row must pass both.
                    var restirnct = table.Restrict(instantSearch);
                    // SenderName and To are added to the restricted table because the loop reads
                    // them. Their lookup has its own try, so a failed lookup leaves From and To
                    // unset for that row without stopping the loop.
                    Columns ct = restirnct.Columns;
                    ct.Add("SenderName");
                    ct.Add("To");

                    while (!restirnct.EndOfTable)
                    {
                        Row rows = restirnct.GetNextRow();
                        CommunicationsItem commoItem = commitems.AddNew();
                        commoItem.StoreID = storeid;
                        commoItem.EntryID = rows["EntryID"];
                        // Folder holds the path of the folder each row came from, so results from
                        // different subfolders stay distinguishable.
                        commoItem.Folder = folderStruct.FolderPath;
                        commoItem.Subject = rows["Subject"];
                        commoItem.CreationTimeString = rows["CreationTime"].ToString();
                        commoItem.LastModificationTimeString = rows["LastModificationTime"].ToString();
                        commoItem.MessageClass = rows["MessageClass"];
                        try
                        {
                            commoItem.From = rows["SenderName"];
                            commoItem.To = rows["To"];
                        }
                        catch
                        {

                        }
                        switch (commoItem.MessageClass)
                        {
                            case "IPM.Note":
                                break;
                        }
                    }
                }
                return commitems;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies each appointment in table into _commoItems, skipping those whose categories
        /// contain Holiday. A null table adds nothing.
        /// </summary>
        private static void CreateCalendarItems(CommunicationsItems _commoItems, Items table, string storeid, string folderpath)
        {
            NameSpace outlookNameSpace = GetNamespace();
            if (table != null)
            {

                // The foreach cast assumes every item is an AppointmentItem and throws
                // InvalidCastException for an item of another type.
                foreach (AppointmentItem apptItem in table)
                {
                    // Contains is a substring test on the category string, so a category such as
                    // Public Holiday is also skipped.
                    if (apptItem.Categories == null || !apptItem.Categories.Contains("Holiday"))
                    {
                        CommunicationsItem commoItem = _commoItems.AddNew();
                        commoItem.StoreID = storeid;
                        commoItem.EntryID = apptItem.EntryID;
                        commoItem.Folder = folderpath;
                        commoItem.Subject = apptItem.Subject;
                        commoItem.CreationTimeString = apptItem.CreationTime.ToString();
                        commoItem.LastModificationTimeString = apptItem.LastModificationTime.ToString();
                        commoItem.MessageClass = apptItem.MessageClass;
                        commoItem.CalandarStartString = apptItem.Start.ToString();
                        commoItem.CalandarEndString = apptItem.End.ToString();
                        commoItem.CalandarIsrecurring = apptItem.IsRecurring;
                    }
                }
            }
        }

        /// <summary>
        /// Drains table row by row into _commoItems; the cursor ends at EndOfTable, so the same
        /// Table can't be read again without resetting it. Fields common to all classes are copied
        /// first, then class-specific ones chosen by MessageClass.
        /// </summary>
        private static void CreateCommoItem(CommunicationsItems _commoItems, Table table, string storeid, string folderpath)
        {
            NameSpace outlookNameSpace = GetNamespace();
            while (!table.EndOfTable)
            {
                Row rows = table.GetNextRow();
                string mapiId = rows["EntryID"];
                string messageclass = rows["MessageClass"];
                // Appointment rows are opened in full by EntryID to read Categories, one extra
                // Outlook call per appointment. Holiday matches are skipped before anything is
                // added.
                if (messageclass == "IPM.Appointment")
                {
                    AppointmentItem apiItem = (AppointmentItem)outlookNameSpace.GetItemFromID(mapiId, storeid);
                    if (apiItem.Categories != null)
                        if (apiItem.Categories.Contains("Holiday")) continue;
                }
                CommunicationsItem commoItem = _commoItems.AddNew();
                commoItem.StoreID = storeid;

                commoItem.EntryID = rows["EntryID"];
                commoItem.Folder = folderpath;

                commoItem.Subject = rows["Subject"];

                commoItem.CreationTimeString = rows["CreationTime"].ToString();
                commoItem.LastModificationTimeString = rows["LastModificationTime"].ToString();

                commoItem.MessageClass = rows["MessageClass"];
                switch (commoItem.MessageClass)
                {
                    case "IPM.Note":
                        break;
                    case "IPM.Contact":
                        commoItem.ContactCompanyname = rows["CompanyName"];
                        commoItem.ContactFirstname = rows["FirstName"];
                        commoItem.ContactLastname = rows["LastName"];
                        // All contact detail lookups share one try, so when one throws the later
                        // fields stay unset while earlier ones keep their values.
                        try
                        {
                            commoItem.PrimaryTelephoneNumber = rows["PrimaryTelephoneNumber"];
                            commoItem.BusinessTelephoneNumber = rows["BusinessTelephoneNumber"];
                            commoItem.MobileTelephoneNumber = rows["MobileTelephoneNumber"];
                            commoItem.HomeTelephoneNumber = rows["HomeTelephoneNumber"];
                            commoItem.Email1Address = rows["Email1Address"];
                            commoItem.MailingAddress = rows["MailingAddress"];

                            commoItem.Title = rows["JobTitle"];
                        }
                        catch
                        { }

                        break;
                    case "IPM.Task":
                        commoItem.TaskDuedateString = rows["DueDate"].ToString();
                        try
                        {
                            // PercentComplete comes back as a double and goes through its string
                            // form into a decimal: 50.0 gives "50" and then 50m. Any failure, such
                            // as a missing column, records 0.
                            double tmp = rows["PercentComplete"];
                            string sTmp = tmp.ToString();
                            commoItem.TaskPercentcomplete = Convert.ToDecimal(sTmp);
                        }
                        catch
                        {
                            commoItem.TaskPercentcomplete = 0;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Collects the default store's Inbox and its subfolders depth first, then Sent Items and
        /// its subfolders, in that order. Any error drops the partial list and returns null.
        /// </summary>
        public static ArrayList EnumerateFoldersInInbox()
        {
            NameSpace outlookNameSpace = GetNamespace();
            ArrayList listFolders = new ArrayList();
            TELLATIA.WinNetStar.Business.MAPIObjects.FolderStructure folderStruct;
            Store store = outlookNameSpace.Session.DefaultStore;
            try
            {
                Folder folder = (Folder)store.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
                folderStruct.FolderPath = folder.FolderPath;
                folderStruct.EntryID = folder.EntryID;
                folderStruct.StoreID = folder.StoreID;
                // FolderStructure is a struct, so Add boxes a copy and reusing folderStruct for
                // the next folder doesn't alter the stored entry.
                listFolders.Add(folderStruct);
                EnumerateFolders(folder, listFolders);

                folder = (Folder)store.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
                folderStruct.FolderPath = folder.FolderPath;
                folderStruct.EntryID = folder.EntryID;
                folderStruct.StoreID = folder.StoreID;
                listFolders.Add(folderStruct);
                EnumerateFolders(folder, listFolders);
                return listFolders;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Walks every store whose root folder path contains Outlook (case-sensitive) and gathers
        /// the folders beneath each such root; failure returns null.
        /// </summary>
        public static ArrayList EnumerateFoldersInStores()
        {
            NameSpace outlookNameSpace = GetNamespace();
            ArrayList listFolders = new ArrayList();
            try
            {
                Stores stores = outlookNameSpace.Session.Stores;
                Folder folder;
                foreach (Store store in stores)
                {
                    folder = (Folder)store.GetRootFolder();
                    if (folder.FolderPath.Contains("Outlook"))
                    {
                        TELLATIA.WinNetStar.Business.MAPIObjects.FolderStructure folderStruct;
                        folderStruct.FolderPath = folder.FolderPath;
                        folderStruct.EntryID = folder.EntryID;
                        folderStruct.StoreID = folder.StoreID;
                        EnumerateFolders(folder, listFolders);
                    }
                }
                return listFolders;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a label naming the account whose delivery store holds the default Inbox.
        /// </summary>
        public static string DisplayAccountForCurrentFolder()
        {
            NameSpace outlookNameSpace = GetNamespace();
            var folder = (Folder)outlookNameSpace.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            return "Account for Current Folder:\n" + GetAccountForFolder(folder, outlookNameSpace).DisplayName;
        }

        /// <summary>
        /// Ends the MAPI session on oNS; it returns true on success and false when Logoff throws.
        /// </summary>
        private static bool LogOff(NameSpace oNS)
        {
            try
            {
                oNS.Logoff();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the COM class whose instance is cast to the Outlook Application, obtains its
        /// MAPI namespace and logs on with no profile or password given. The two true flags allow
        /// the logon dialog and request a new session. Any exception becomes null, which callers
        /// treat as Outlook being unavailable.
        /// </summary>
        private static NameSpace GetNamespace()
        {
            try
            {
                Type outlookApplicationType = Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046"));

                object outlookInst = Activator.CreateInstance(outlookApplicationType);

                Application outlookApplication = (Application)outlookInst;

                NameSpace outlookNameSpace = outlookApplication.GetNamespace("mapi");

                outlookNameSpace.Logon(System.Reflection.Missing.Value, System.Reflection.Missing.Value, true, true);
                return outlookNameSpace;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Scans the session's accounts in order and returns the first whose delivery store has the
        /// folder's StoreID; it returns null when none matches.
        /// </summary>
        private static Account GetAccountForFolder(Folder folder, NameSpace oNS)
        {
            Store store = folder.Store;
            foreach (Account account in oNS.Session.Accounts)
            {
                // When Using Cached Exchange Mode, return the main Exchange account
                if (account.DeliveryStore.StoreID == store.StoreID)
                {
                    return account;
                }
            }
            return null;
        }

        /// <summary>
        /// Holds what is needed to reopen a folder later with GetFolderFromID, namely its EntryID
        /// and StoreID, plus its display path.
        /// </summary>
        public struct FolderStructure
        {
            public string FolderPath;
            public string EntryID;
            public string StoreID;
        }

        /// <summary>
        /// Appends every descendant of oFolder in depth-first pre-order: each subfolder is added
        /// before its own children are visited.
        /// </summary>
        private static void EnumerateFolders(Folder oFolder, ArrayList listFolders)
        {
            TELLATIA.WinNetStar.Business.MAPIObjects.FolderStructure folderStruct;
            Folders oFolders;
            int numFolders = 0;

            try
            {
                oFolders = oFolder.Folders;
                numFolders = oFolders.Count;
                // Leaf folders have a Count of zero, so the loop is skipped and recursion ends
                // there.
                if (numFolders > 0)
                {
                    foreach (Folder oSubFolder in oFolders)
                    {
                        folderStruct.FolderPath = oSubFolder.FolderPath;
                        folderStruct.EntryID = oSubFolder.EntryID;
                        folderStruct.StoreID = oSubFolder.StoreID;
                        listFolders.Add(folderStruct);
                        EnumerateFolders(oSubFolder, listFolders);
                    }
                }
            }
            catch
            {
                // gracefully break out of recursion if error accessing folder
            }
        }


        /// <summary>
        /// Lets the user choose a folder in Outlook's picker and returns its EntryID, StoreID, path
        /// and default message class as text. Cancelling, or picking something that isn't a Folder,
        /// returns an empty string.
        /// </summary>
        public static string ShowFolderInfo()
        {
            NameSpace outlookNameSpace = GetNamespace();

            Folder myFolder = outlookNameSpace.Application.Session.PickFolder() as Folder;
            if (myFolder != null)
            {
                System.Text.StringBuilder msgText = new System.Text.StringBuilder();
                msgText.AppendLine("Folder EntryID:");
                msgText.AppendLine(myFolder.EntryID);
                msgText.AppendLine();
                msgText.AppendLine("Folder StoreID:");
                msgText.AppendLine(myFolder.StoreID);
                msgText.AppendLine();
                msgText.AppendLine("Folder Path: " + myFolder.FolderPath);
                msgText.AppendLine();
                msgText.AppendLine("Default MessageClass: " + myFolder.DefaultMessageClass);

                return msgText.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Doubles each single quote so user text can sit inside a quoted filter literal: it's
        /// becomes it''s. Null stays null, and concatenating null into a filter adds nothing.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


    }
}
