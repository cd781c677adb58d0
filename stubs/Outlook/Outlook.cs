// Stand-in for Outlook's interop types (the Microsoft.Office.Interop.Outlook assembly), written for
// this project from the calls in MAPIObjects.cs: only the types and members that file uses, declared
// as the interfaces and enumerations an interop assembly holds. It is not Outlook and does not drive
// it; no Outlook runs here, so MAPIObjects finds no Outlook application and takes its fallbacks.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3
    }

    public enum OlBodyFormat
    {
        olFormatHTML = 2
    }

    public enum OlDefaultFolders
    {
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderTasks = 13
    }

    public enum OlSortOrder
    {
        olAscending = 1
    }

    public enum OlTableContents
    {
        olUserItems = 0
    }

    /// <summary>
    /// Here this is a plain interface that nothing implements. In the interop assembly, Application
    /// carries a CoClass attribute, so new Application() compiles and starts Outlook, which this
    /// stub cannot do.
    /// </summary>
    public interface Application
    {
        NameSpace GetNamespace(string Type);
        object CreateItem(OlItemType ItemType);
        NameSpace Session { get; }
    }

    public interface NameSpace
    {
        Application Application { get; }
        NameSpace Session { get; }
        Store DefaultStore { get; }
        Stores Stores { get; }
        Accounts Accounts { get; }
        void Logon(object Profile, object Password, object ShowDialog, object NewSession);
        void Logoff();
        object GetItemFromID(string EntryIDItem, object EntryIDStore);
        Folder GetDefaultFolder(OlDefaultFolders FolderType);
        Folder GetFolderFromID(string EntryIDFolder, object EntryIDStore);
        Folder PickFolder();
    }

    public interface Attachments
    {
        object Add(object Source, object Type, object Position, object DisplayName);
    }

    public interface MailItem
    {
        string To { get; set; }
        string BCC { get; set; }
        string Subject { get; set; }
        OlBodyFormat BodyFormat { get; set; }
        string HTMLBody { get; set; }
        Attachments Attachments { get; }
        void Display(object Modal);
        void Send();
    }

    public interface TaskItem
    {
        void Display(object Modal);
    }

    public interface ContactItem
    {
        void Display(object Modal);
    }

    public interface AppointmentItem
    {
        string EntryID { get; }
        string Subject { get; set; }
        string Categories { get; set; }
        string MessageClass { get; set; }
        DateTime CreationTime { get; }
        DateTime LastModificationTime { get; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        bool IsRecurring { get; }
        void Display(object Modal);
    }

    public interface Folder
    {
        string EntryID { get; }
        string StoreID { get; }
        string FolderPath { get; }
        string DefaultMessageClass { get; }
        Store Store { get; }
        Folders Folders { get; }
        Items Items { get; }
        Table GetTable(object Filter, object TableContents);
    }

    public interface Folders : IEnumerable
    {
        int Count { get; }
    }

    public interface Items : IEnumerable
    {
        bool IncludeRecurrences { get; set; }
        void Sort(string Property);
        Items Restrict(string Filter);
    }

    public interface Table
    {
        Columns Columns { get; }
        bool EndOfTable { get; }
        Row GetNextRow();
        Table Restrict(string Filter);
        void Sort(string SortProperty, object Descending);
    }

    public interface Columns
    {
        void Add(string Name);
    }

    public interface Row
    {
        dynamic this[object Index] { get; }
    }

    public interface Store
    {
        string StoreID { get; }
        bool IsInstantSearchEnabled { get; }
        Folder GetDefaultFolder(OlDefaultFolders FolderType);
        Folder GetRootFolder();
    }

    public interface Stores : IEnumerable
    {
    }

    public interface Account
    {
        string DisplayName { get; }
        Store DeliveryStore { get; }
    }

    public interface Accounts : IEnumerable
    {
    }
}
