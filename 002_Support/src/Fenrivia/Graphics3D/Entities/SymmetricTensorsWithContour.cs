using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;

using System.Drawing;
using System.Drawing.Design;

using System.IO;
using Fenrivia.Graphics3D.Base;
using Support;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Represents a container for symmetric tensors which is colored by the 
    /// priciple value of tensors
    /// </summary>
    public class SymmetricTensorsWithContour : Entity, Interfaces.IContourable
    {
        
        /// <summary>
        /// Indicates by which value tensors will be colored
        /// </summary>
        public enum ColorBy {
            /// <summary>
            /// Values that are not consecutive are cast straight to DisplayTensors.ColorBy and
            /// written to files as ints. Changing any number changes both the display mapping and
            /// how saved files read back.
            /// </summary>
            None    = 0,
            Minimum = 2,
            Maximum = 3,
            Intermediate = 4,
            XX = 9,
            YY = 10,
            ZZ = 11,
            XY = 12,
            XZ = 13,
            YZ = 14
        }

        internal const uint reservedFlags = 0U;

        /// <summary>
        /// Positions and tensors are parallel arrays, so index i of one belongs to index i of the
        /// other. Every add and restore appends to both together.
        /// </summary>
        internal Professional.Display.DisplayTensors tensorDisplay;
        internal DArray<Vector3> positions;
        internal DArray<SymmetricTensor> tensors;
        internal ColorBy colorMode;
        internal bool showContour;

        /// <summary>
        /// Creates an Instance of SymmettricTensorsWithContour
        /// </summary>
        public SymmetricTensorsWithContour()
        {
            // The display child is created once and kept for the object's life. UpdateView refills
            // it but never replaces it.
            tensorDisplay = new Professional.Display.DisplayTensors();
            positions = new DArray<Vector3>();
            tensors = new DArray<SymmetricTensor>();
            colorMode = (ColorBy)Constants.ColorBy.None;
            showContour = false;
            AddChild(tensorDisplay);
            tensorDisplay.ColorByMode = (Professional.Display.DisplayTensors.ColorBy)colorMode;
            // Auto scaling is on by default, so a new container sizes its glyphs without any call
            // to Scale.
            tensorDisplay.ScaleAttribute.AutoScaling = true;
        }

        /// <summary>
        /// Adds a single symmetrc tensor to container storage
        /// </summary>
        /// <param name="t11">XX component of the tensor</param>
        /// <param name="t22">YY component of the tensor</param>
        /// <param name="t33">ZZ component of the tensor</param>
        /// <param name="t12">XY component of the tensor</param>
        /// <param name="t13">XZ component of the tensor</param>
        /// <param name="t23">YZ component of the tensor</param>
        /// <param name="pos">Position of tensor in cartesian space</param>
        public void AddTensor(double t11, double t22, double t33, double t12, double t13, double t23, Vector3 pos)
        {
            // A tensor and its position are appended together, which keeps the two arrays the same
            // length.
            SymmetricTensor t = new SymmetricTensor(t11, t22, t33, t12, t13, t23);
            tensors.Add(t);
            positions.Add(pos);
        }

        /// <summary>
        /// Gets an instance of symmetric tensor at specific <paramref name="index"/>
        /// </summary>
        /// <param name="index">0-based index of the symmetric tensor</param>
        /// <returns>An instance of <see cref="SymmetricTensor"/></returns>
        public SymmetricTensor GetTensorAt(int index)
        {
            return tensors.At(index);
        }

        /// <summary>
        /// Sets the symmetric tensor at specific <paramref name="index"/>
        /// </summary>
        /// <param name="index">0-based index of the symmetric tensor</param>
        /// <param name="tensor">An instance of <see cref="SymmetricTensor"/>
        /// which should be replaced to old one in element container
        /// at specific index</param>
        public void SetTensor(int index, SymmetricTensor tensor)
        {
            // Only the tensor is replaced; the position at that index is left as it was.
            tensors.SetValue(index, tensor);
        }

        /// <summary>
        /// The required implementation of <see cref="IDrawable"/> interface
        /// </summary>
        /// <param name="viewer">Scene</param>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);

            // The display is rebuilt from scratch on each update, so old glyphs never build up.
            tensorDisplay.Clear();

            // ClipArray is called on both arrays before the loop reads them through the Array and
            // Value members up to Count.
            tensors.ClipArray();
            positions.ClipArray();

            GC.Collect();

            // With contour off, the display uses ColorBy None even when a mode is stored. The
            // stored colorMode is left unchanged, so turning contour back on restores it.
            if (ShowContour)
            {
                tensorDisplay.ColorByMode = (Professional.Display.DisplayTensors.ColorBy)colorMode;
            }
            else
            {
                tensorDisplay.ColorByMode = (Professional.Display.DisplayTensors.ColorBy)Constants.ColorBy.None;
            }

            for (int i = 0; i < tensors.Count; i += 1)
            {
                tensorDisplay.AddTensor(positions.Array[i], tensors.Value[i], 0);   
            }
        }

        /// <summary>
        /// Queries the current object
        /// </summary>
        /// <param name="viewer">Current viewer</param>
        /// <param name="win">Window</param>
        /// <param name="localPick">Current local pick</param>
        /// <returns>A list of strings at specific <paramref name="localPick"/></returns>
        public override List<string> Query(Viewport viewer, System.Drawing.Point win, int localPick)
        {
            List<string> table = base.Query(viewer, win, localPick);
            // The pick index from the display is divided by a per-tensor factor to find which
            // tensor was hit. For example, with a factor of 4, picks 8 to 11 all map to tensor 2.
            int at = (int)(localPick / Graphics3DManifestLoader.xgi(124793));
            Vector3 pv = tensorDisplay.GetPrincipalValues(at);
            table.Add("Tensor # " + at.ToString());
            // The opening parenthesis of the principal values text is never closed.
            table.Add("Principal values = ( " + pv.X.ToString() + ", " + pv.Y.ToString() + ", " + pv.Z.ToString());
            // Storing the index here lets QueriedPrincipals return the values of this same tensor
            // later.
            QueriedLocalIndex = at;
            return table;
        }

        ///<inheritdoc />  
        public override void ValidateTransformation()
        {
            // Bakes the current transform into the stored positions before base clears it. Tensor
            // components are not rotated.
            Matrix4 m = GetTransformationMatrix();

            for (int i = 0; i < positions.Count; i += 1)
            {
                positions.Value[i] = m.TransformCoordinate(positions.Value[i]);
            }

            base.ValidateTransformation();
        }
        
        /// <summary>
        /// Clears all elements inside current container
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            positions.Clear();
            tensors.Clear();
            tensorDisplay.Clear();
        }

        /// <summary>
        /// The required implementation of <see cref="ICloneable"/> interface
        /// </summary>
        public override void Copy(Interfaces.IObject source)
        {
            base.Copy(source);

            // Throws InvalidCastException if the source is a different entity type.
            SymmetricTensorsWithContour s = (SymmetricTensorsWithContour)source;

            positions.Copy(s.positions);
            tensors.Copy(s.tensors);

            ShowContour = s.ShowContour;
            // Sets the field directly instead of going through ColorByMode, so the display's
            // colour mode is not updated until the next UpdateView.
            colorMode = s.ColorByMode;

            tensorDisplay.ScaleAttribute.Copy(s.tensorDisplay.ScaleAttribute);
            
            TriggersUpdateViewEvent();
        }

        /// <summary>
        /// Implementation of <see cref="ISerializable"/> interface
        /// </summary>
        public override void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            
            // Write order must match Restore exactly: count, then position and tensor pairs, then
            // contour flag, colour mode and scale data, then the footer.
            SaveBlock block = new SaveBlock(bw, Tag.SYMMETRIC_TENSORS, Constants.SERVICE_PACKET_SYMMETRIC_TENSORS);
            // The count comes from positions alone. Saving assumes the tensors array is at least
            // as long.
            bw.Write(positions.Count);
            for (int i = 0; i < positions.Count; ++i)
            {
                positions.Array[i].Save(bw);
                tensors.Array[i].Save(bw);
            }
            bw.Write(ShowContour);
            bw.Write((int)ColorByMode);
            tensorDisplay.ScaleAttribute.Save(bw);
            
            block.SaveFooter(bw);
        }

        /// <summary>
        /// Implementation of <see cref="ISerializable"/> interface
        /// </summary>
        public override void Restore(System.IO.BinaryReader br)
        {
            base.Restore(br);

            RestoreBlock block = new RestoreBlock(br, Tag.SYMMETRIC_TENSORS, Constants.SERVICE_PACKET_SYMMETRIC_TENSORS);

            // Items are appended, not replaced, so restoring into a container that already holds
            // data adds to it. Call Clear first for an exact load.
            int count = br.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                Vector3 v = new Vector3();
                v.Restore(br);
                SymmetricTensor s = new SymmetricTensor();
                s.Restore(br);
                positions.Add(v);
                tensors.Add(s);
            }

            // This goes through the ShowContour property, so it can fire an update event in the
            // middle of the restore.
            ShowContour = br.ReadBoolean();
            // Any int is accepted and cast, including values with no named ColorBy member.
            colorMode = (ColorBy)br.ReadInt32();
            tensorDisplay.ScaleAttribute.Restore(br);
            
            block.RestoreFooter(br);
        }

        /// <summary>
        /// An instance of <see cref="Contour"/> type
        /// </summary>
        [Browsable(false)]
        public Contour Contour
        {
            get { return tensorDisplay.Contour; }
            set { tensorDisplay.Contour = value; }
        }

        /// <summary>
        /// An internal definition of clip object
        /// </summary>
        [Browsable(false)]
        internal Interfaces.IClip ClipAdapter
        {
            get { return Clip; }
            set { Clip = value; }
        }

        /// <summary>
        /// Indicates whether togggle the contour or not.
        /// </summary>
        public bool ShowContour
        {
            get { return showContour; }
            set
            {
                // Assigning the same value does nothing, so repeated assignments do not trigger
                // extra redraws.
                if (showContour == value) return;
                showContour = value;
                TriggersUpdateViewEvent();
            }
        }

        /// <summary>
        /// Defines by which value tensor will be colored
        /// </summary>
        [Description("Color mode")]
        [Browsable(true)]
        public ColorBy ColorByMode
        {
            get { return colorMode; }
            set
            {
                if (value == colorMode) return;
                colorMode = value;
                tensorDisplay.ColorByMode = (Professional.Display.DisplayTensors.ColorBy)value;
                TriggersUpdateViewEvent(); 
            }
        }

        /// <summary>
        /// Gets or sets the scale of tesnors
        /// </summary>
        [Category("Scaling")]
        [Description("The scale of tensor for rendering")]
        public double Scale
        {
            // Setting this does not trigger an update event by itself.
            get { return tensorDisplay.ScaleAttribute.Scale; }
            set { tensorDisplay.ScaleAttribute.Scale = value; }
        }

        /// <summary>
        /// Indicates whether scale is automatic of manually set by <see cref="Scale"/>
        /// </summary>
        [Category("Scaling")]
        [Description("Indicates whether tensorr is scaled automatically or not")]
        public bool AutoScaling
        {
            get { return tensorDisplay.ScaleAttribute.AutoScaling; }
            set
            {
                tensorDisplay.ScaleAttribute.AutoScaling = value;
            }
        }

        ///<inheritdoc /> 
        public override int nObject
        {
            get { return positions.Count; }
        }

        /// <summary>
        /// Gets the number of tensors in current container
        /// </summary>
        public int nTensors
        {
            get { return nObject; }
        }

        /// <summary>
        /// Indicates principal values at queried local point
        /// </summary>
        public Vector3 QueriedPrincipals
        {
            get
            {
                // A stale or unset pick falls outside 0 to nObject minus 1 and returns
                // Vector3.NotValid instead of throwing.
                if(
                    QueriedLocalObject >= Constants.POSITIVE_ZERO &&
                    QueriedLocalObject < nObject)
                {
                    return tensorDisplay.GetPrincipalValues(QueriedLocalObject);
                }
                return Vector3.NotValid;
            }
        }
    }
}
