using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    //! Location Details Node
    public class LDNode
    {
        /// <summary>
        /// KeyId and ParentId link nodes into a tree; ParentId 0 means the node is a location at
        /// the root.
        /// </summary>
        public int KeyId;
        public int ParentId;
        public string Code = "";
        public string Name = "";
        //! Constructor
        public LDNode() { }
        //! Constructor with Code, Name, KeyId, and ParentId specifiers
        public LDNode(string c, string n,int k,int p)
        {
            Code = c;
            Name = n;
            KeyId = k;
            ParentId = p;
        }
    }
    //! Location Details Tree - wraps a binding list of LDNodes
    /*! When the Binding List Collection is filled with enough LDNodes so that it becomes
     * self referential.  The binding list will be ready for display in a tree format by
     * iterating over the NodeCollection values.
     * */
    public class LDTree
    {
        /*! Member variable of type BindingList<LDNode>.  Hold The nodes of a
         * location details tree.
         */   
        public BindingList<LDNode> NodeCollection;
        /*! Maintains a unique identifier node between range 1: MaxInt */
        private int CurrentID = 1;
        public LDTree()
        {
            NodeCollection = new BindingList<LDNode>();
            // Edit, add and remove are enabled and change events are raised, so a bound tree
            // control sees every node as it is added.
            NodeCollection.AllowNew = true;
            NodeCollection.AllowRemove = true;
            NodeCollection.RaiseListChangedEvents = true;
            NodeCollection.AllowEdit = true;
        }
        public bool AddLocationNode(string Code, string Name)
        {
            LDNode testNode = null;

            // Codes act as unique keys across the whole collection, including department nodes. A
            // location whose code matches an existing node is rejected and nothing is added.
            foreach(LDNode nd in NodeCollection)
            {
                if(nd.Code == Code)
                {
                    testNode = nd;
                    break;
                }
            }
            if(testNode != null)
            {
                return false;
            }
            // The location node is always a root with ParentId 0. Its KeyId is captured in id
            // before the counter moves, so the two default departments added next point back to
            // it. For example, on an empty tree the location gets key 1, CONTROL gets key 2 and
            // ADMIN gets key 3, both with parent 1.
            NodeCollection.Add(new LDNode(Code,Name,CurrentID,0));
            int id = CurrentID;
            CurrentID++;
            NodeCollection.Add(new LDNode("00", "CONTROL", CurrentID, id));
            CurrentID++;
            NodeCollection.Add(new LDNode("01", "ADMIN", CurrentID, id));
            CurrentID++;


            return true;
        }
        public bool AddDepartmentNode(string LocationCode, string DeptCode, string Name)
        {
            LDNode testNode = null;
            // The parent lookup matches on code only and takes the first hit. A department code
            // equal to a location code can therefore become the parent. When no node matches, the
            // method returns false and the collection is left unchanged.
            foreach (LDNode nd in NodeCollection)
            {
                if (nd.Code == LocationCode)
                {
                    testNode = nd;
                    break;
                }
            }
            if (testNode == null)
            {
                return false;
            }
            // The new department's ParentId is the matched node's KeyId. This makes the list
            // self-referential for tree display, and CurrentID then advances so keys are never
            // reused within this tree.
            NodeCollection.Add(new LDNode(DeptCode, Name, CurrentID, testNode.KeyId));

            CurrentID++;

            return true;
        }
    }
}
