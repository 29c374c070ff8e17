/*
 * Contracts for an octree, where each node has a Cube bounding box, optional child branches and
 * its own leaves, and a leaf reports through BelongsTo whether it lies in a given node.
 */
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.DataStructure
{
    public interface IOctree
    {
        // Methods
        bool AddNode(IOctreeLeaf leaf);
        IOctreeNode GetNode(IOctreeLeaf leaf);

        // Properties
        IOctreeNode[] AllMyNodes { get;}

        // Others 
        void Clear();
    }

    public interface IOctreeLeaf
    {
        // Methods
        bool BelongsTo(IOctreeNode node);
    }

    /// <summary>
    /// A node is itself an IOctree, so it can add, find and clear nodes below it.
    /// </summary>
    public interface IOctreeNode : IOctree
    {
        // Methods
        bool HasBranch();
        IOctreeLeaf[] GetAllLeafs();

        // Properties
        IOctreeNode[] MyBranchs { get; set; }
        IOctreeLeaf[] MyLeaves { get; }
        Cube BoundingBox { get; set; }
    }
}
