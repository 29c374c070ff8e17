using System.Collections.Generic;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.DataStructure
{
    /// <summary>
    /// Represents an octree node to hold <see cref="LeafBase"/> objects in 3D
    /// </summary>
    public class OctreeNode : IOctreeNode, IOctree
    {
        /// <summary>
        /// Marker for "no size limit": Split always divides when MinimumSize equals this.
        /// </summary>
        internal const double NoSplitSize = -1;
        internal const double DefaultMinimumSize = 5;

        internal List<IOctreeLeaf> Leaves;
        internal IOctreeNode[] Branches;
        internal int ItemLimit;
        internal int ChildItemLimit;
        internal double MinimumSize;
        internal Cube Region;
        internal bool HasPendingSplit;
        internal bool SearchingChildren;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xMax">The maximum x.</param>
        /// <param name="xMin">The minimum x.</param>
        /// <param name="yMax">The maximum y.</param>
        /// <param name="yMin">The minimum y.</param>
        /// <param name="zMax">The maximum z.</param>
        /// <param name="zMin">The minimum z.</param>
        /// <param name="maximumItems">The maximum items.</param>
 public OctreeNode(double xMax, double xMin, double yMax, double yMin, double zMax, double zMin, int maximumItems)
            : this(xMax, xMin, yMax, yMin, zMax, zMin, maximumItems, DefaultMinimumSize)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xMax">The maximum x.</param>
        /// <param name="xMin">The minimum x.</param>
        /// <param name="yMax">The maximum y.</param>
        /// <param name="yMin">The minimum y.</param>
        /// <param name="zMax">The maximum z.</param>
        /// <param name="zMin">The minimum z.</param>
        /// <param name="maximumItems">The maximum items.</param>
        /// <param name="minimumSize">The minimum size.</param>
        public OctreeNode(double xMax, double xMin, double yMax, double yMin, double zMax, double zMin, int maximumItems, double minimumSize)
        {
            SearchingChildren = false;
            Region = new Cube(xMin, xMax, yMin, yMax, zMin, zMax);
            ItemLimit = maximumItems;
            // Children get the same item limit as this node.
            ChildItemLimit =maximumItems;
            MinimumSize = minimumSize;
            Leaves = new List<IOctreeLeaf>();
            Branches = null;
        }

        /// <summary>
        /// Determines whether this node has branch.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [has branch]; otherwise, <c>false</c>.
        /// </returns>
      public bool HasBranch()
        {
            return Branches != null ? true: false;
        }

        #region Properties
        /// <summary>
        /// Gets or sets my subnodes (i.e., 8-node set)
        /// </summary>
        public IOctreeNode[] MyBranchs
        {
            get { return this.Branches; }
            set { this.Branches = value; }
        }

        /// <summary>
        /// Gets the deepest node (this one or one of its subnodes) that holds the leaf
        /// </summary>
        public IOctreeNode GetNode(IOctreeLeaf leaf)
        {
            // Returns null when the leaf is outside this node.
            if (leaf.BelongsTo(this))
            {
                if (Branches != null)
                {
                    // AddNode reads this flag after GetNode returns. It stays true only when a
                    // child claimed the leaf. It is false when the search ends at this node.
                    SearchingChildren = true;
                    for (int i = 0; i < Branches.Length; i++)
                    {
                        if (leaf.BelongsTo(Branches[i])) return Branches[i].GetNode(leaf);
                    }
                    SearchingChildren = false;
                    return this;
                }
                else return this;
            }
            else return null;
        }

        /// <summary>
        /// Gets my leaf array
        /// </summary>
        public IOctreeLeaf[] MyLeaves
        {
            get { return Leaves.ToArray(); }
        }

        /// <summary>
        /// Gets or sets my <see cref="Cube"/>
        /// </summary>
        public Cube BoundingBox
        {
            get { return this.Region; }
            set { this.Region = value; }
        }

        /// <summary>
        /// Return a collection of sub <see cref="IOctreeNode"/>s
        /// </summary>
        public IOctreeNode[] AllMyNodes
        {
            get 
            {
                List<IOctreeNode> al = new List<IOctreeNode>();
                if (Branches != null)
                    for (int i = 0; i < Branches.Length; i++)
                    {
                        // Each child is added, followed by its own AllMyNodes results.
                        al.Add(Branches[i]);
                        IOctreeNode[] rf = Branches[i].AllMyNodes;
                        foreach (IOctreeNode n in rf)
                        {
                            al.Add(n);
                        }
                    }

                return al.ToArray();
            }
        }

        /// <summary>
        /// Returns all <see cref="IOctreeLeaf"/> objects inside this node
        /// </summary>
        /// <returns></returns>
        public IOctreeLeaf[] GetAllLeafs()
        {
            // This node's own leaves come first, then each branch's leaves in branch order.
            IOctreeLeaf[] leafs = Leaves.ToArray();
            if (Branches != null)
                for (int i = 0; i < Branches.Length; i++)
                {
                    IOctreeLeaf[] leafsS = Branches[i].GetAllLeafs();
                    IOctreeLeaf[] newLeafs = new IOctreeLeaf[leafs.Length];
                    System.Array.Copy(leafs, newLeafs, newLeafs.Length);
                    leafs = new IOctreeLeaf[newLeafs.Length + leafsS.Length];
                    System.Array.Copy(newLeafs, leafs, newLeafs.Length);
                    System.Array.Copy(leafsS, 0, leafs, newLeafs.Length, leafsS.Length);
                }
            return leafs;
        }
        #endregion

        #region Member Methods

        /// <summary>
        /// Add an octree leaf to this node
        /// </summary>
        /// <param name="leaf">An <see cref="IOctreeLeaf" /> object</param>
        /// <returns></returns>
        public bool AddNode(IOctreeLeaf leaf)
        {
            if (Branches == null)                    // case 1
            {
                Leaves.Add(leaf);
                // Split runs only when the count goes over the limit. With a limit of 4, the fifth
                // add splits.
                if (Leaves.Count > ItemLimit) Split();
                return true;
            }
            else                                    // case 2
            {
                IOctreeNode node = GetNode(leaf);
                // A leaf that fits no single child stays in this node's own list.
                if (node != null && SearchingChildren) return node.AddNode(leaf);
                else
                {
                    Leaves.Add(leaf);
                    return true;
                }
            }
        }

        /// <summary>
        /// Split this node into 8 more platforms (sub-nodes) and migrate leafs to them.
        /// <para>
        /// A node holds an array of 8 more platforms (sub-nodes) if they exist
        /// They have a regular cubic.
        /// If my leaf set is full and sub-nodes do not exist, an automatic splitting processing  
        /// divides this platform into 8 more cubic platforms and migrates leafs to the applicable ones.
        /// </para>
        /// </summary>
        protected internal void Split()
        {
            if (MinimumSize != NoSplitSize)
            {
                // Splitting stops only when all three extents are below MinimumSize. One extent at
                // or above the limit still allows a split.
                if (Region.MaximumZ - Region.MinimumZ < MinimumSize)
                    if (Region.MaximumX - Region.MinimumX < MinimumSize)
                        if (Region.MaximumY - Region.MinimumY < MinimumSize) return;
            }

            // Each axis is cut at one third from the maximum, so the cells are unequal. For Z from
            // 0 to 9 the cut is at 6: the upper cells get 6..9 and the lower ones 0..6.
            double thirdZ = Region.MaximumZ - (Region.MaximumZ - Region.MinimumZ) / 3;
            double thirdX = Region.MaximumX - (Region.MaximumX - Region.MinimumX) / 3;
            double thirdY = Region.MaximumY - (Region.MaximumY - Region.MinimumY) / 3;

            // The eight children get this node's MinimumSize.
            Branches = new OctreeNode[8];
            Branches[0] = new OctreeNode(thirdX, Region.MinimumX, Region.MaximumY, thirdY, Region.MaximumZ, thirdZ, ChildItemLimit, MinimumSize);
            Branches[1] = new OctreeNode(Region.MaximumX, thirdX, Region.MaximumY, thirdY, Region.MaximumZ, thirdZ, ChildItemLimit, MinimumSize);
            Branches[2] = new OctreeNode(thirdX, Region.MinimumX, Region.MaximumY, thirdY, thirdZ, Region.MinimumZ, ChildItemLimit, MinimumSize);
            Branches[3] = new OctreeNode(Region.MaximumX, thirdX, Region.MaximumY, thirdY, thirdZ, Region.MinimumZ, ChildItemLimit, MinimumSize);
            Branches[4] = new OctreeNode(thirdX, Region.MinimumX, thirdY, Region.MinimumY, Region.MaximumZ, thirdZ, ChildItemLimit, MinimumSize);
            Branches[5] = new OctreeNode(Region.MaximumX, thirdX, thirdY, Region.MinimumY, Region.MaximumZ, thirdZ, ChildItemLimit, MinimumSize);
            Branches[6] = new OctreeNode(thirdX, Region.MinimumX, thirdY, Region.MinimumY, thirdZ, Region.MinimumZ, ChildItemLimit, MinimumSize);
            Branches[7] = new OctreeNode(Region.MaximumX, thirdX, thirdY, Region.MinimumY, thirdZ, Region.MinimumZ, ChildItemLimit, MinimumSize);

            IOctreeLeaf[] leafs = Leaves.ToArray();
            // Leaves are moved out of this node. Leaves not claimed by a child return to this
            // node's list.
            Leaves.Clear();
            foreach (IOctreeLeaf leaf in leafs)
            {
                // GetNode searches the new children, since Branches is already set.
                IOctreeNode node = GetNode(leaf);
                if (node != null)
                {
                    bool done = node.AddNode(leaf);
                }
                else
                {
                    Leaves.Add(leaf);
                }
            }
        }

        /// <summary>
        /// Clear the list of sub-nodes and clear the list of leafs
        /// </summary>
        public void Clear()
        {
            Leaves.Clear();
            if (Branches != null)
            {
                for (int i = 0; i < Branches.Length; i++)
                {
                    Branches[i].Clear();
                }
                // Branches is set to null so AddNode goes back to the flat-list case.
                Branches = null;
            }
        }
        #endregion
    }
}
