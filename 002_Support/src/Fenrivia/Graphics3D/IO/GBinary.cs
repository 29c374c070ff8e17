using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.IO
{
    /// <summary>
    /// Write the information in binary format.
    /// </summary>
    public class GBinaryWriter
    {
        /// <summary>
        /// Binary Writer.
        /// </summary>
        public GBinaryWriter() { }

        /// <summary>
        /// Save the value in binary format
        /// </summary>
        /// <param name="value"><see cref="Font"/></param>
        /// <param name="bw">Binary Writer.</param>
        public static void Write(System.Drawing.Font value, BinaryWriter bw)
        {
            // The font is stored as the string produced by its TypeConverter, so ReadFont must
            // parse it with the same converter and the text must round-trip through
            // ConvertFromString.
            System.ComponentModel.TypeConverter myconverter =
                System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            bw.Write(myconverter.ConvertToString(value));
        }

        /// <summary>
        /// Save the value in binary format
        /// </summary>
        /// <param name="value"><see cref="Color"/></param>
        /// <param name="bw">Binary Writer.</param>
        public static void Write(System.Drawing.Color value, BinaryWriter bw)
        {
            // Channels are written in the order A, R, G, B; ReadColor reads the same four bytes in
            // this order, so the two must change together.
            bw.Write(value.A);
            bw.Write(value.R);
            bw.Write(value.G);
            bw.Write(value.B);
        }

        /// <summary>
        /// Save the value in binary format
        /// </summary>
        /// <param name="value"><see cref="Bitmap"/></param>
        /// <param name="bw">Binary Writer.</param>
        public static void Write(System.Drawing.Bitmap value, BinaryWriter bw)
        {
            // A leading boolean marks whether a bitmap follows; false means null and nothing else
            // is written for this value.
            if (value == null)
            {
                bw.Write(false);
                return;
            }
            bw.Write(true);

            // The image is encoded as BMP in memory first, so its byte length is known before the
            // bytes are written.
            MemoryStream ms = new MemoryStream();
            value.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            byte[] bit = ms.ToArray();
            // The length prefix is what lets ReadBitmap read exactly this many bytes and leave the
            // stream positioned at the next value.
            bw.Write(bit.GetLength(0));
            bw.Write(bit);
            ms.Close();
        }

        /// <summary>
        /// Save the value in binary format
        /// </summary>
        /// <param name="obj"><see cref="IObject"/></param>
        /// <param name="bw">Binary Writer.</param>
        public static void Write(IObject obj, BinaryWriter bw)
        {
            // The full type name comes first so the reader can create an instance of the same type
            // before calling Restore on it.
            bw.Write(obj.GetType().FullName);
            obj.Save(bw);
        }

        /// <summary>
        /// Save the value in binary format
        /// </summary>
        /// <param name="objList"><see cref="Object"/></param>
        /// <param name="bw">Binary Writer.</param>
        public static void Write(List<Object> objList, BinaryWriter bw)
        {
            try
            {
                // The count is written before the items; ReadObjects reads it to know how many
                // name and payload pairs follow.
                bw.Write(objList.Count);
                foreach (Object obj in objList)
                {
                    bw.Write(obj.GetType().FullName);
                    obj.Save(bw);
                }
            }
            catch (Exception e) 
            {
                // A failure part way through leaves a partial list in the stream, since the count
                // is already written.
                DialogResult result = MessageBox.Show("Unable to write object.");
            }
        }
    }

    /// <summary>
    /// Reading data from binary.
    /// </summary>
    public class GBinaryReader
    {
        /// <summary>
        /// Binary Reader.
        /// </summary>
        public GBinaryReader() { }

        /// <summary>
        /// Read Font from Binary 
        /// </summary>
        /// <param name="br"><see cref="BinaryReader"/></param>
        /// <returns>Font</returns>
        public static System.Drawing.Font ReadFont(BinaryReader br)
        {
            System.ComponentModel.TypeConverter myconverter =
                System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            return (System.Drawing.Font)myconverter.ConvertFromString(br.ReadString());
        }

        /// <summary>
        /// Read Color from Binary 
        /// </summary>
        /// <param name="br"><see cref="BinaryReader"/></param>
        /// <returns>Color</returns>
        public static System.Drawing.Color ReadColor(BinaryReader br)
        {
            byte A = br.ReadByte();
            byte R = br.ReadByte();
            byte G = br.ReadByte();
            byte B = br.ReadByte();

            return System.Drawing.Color.FromArgb(A, R, G, B);
        }

        /// <summary>
        /// Read Bitmap from Binary 
        /// </summary>
        /// <param name="br"><see cref="BinaryReader"/></param>
        /// <returns>Bitmap</returns>
        public static System.Drawing.Bitmap ReadBitmap(BinaryReader br)
        {
            // This reads the presence flag written by the Bitmap writer; false yields null without
            // reading any more bytes.
            if (!br.ReadBoolean())
            {
                return null;
            }
            // If the stream ends early, ReadBytes returns fewer bytes than the prefix says, and
            // image decoding then fails on the short buffer.
            int buffersize = br.ReadInt32();
            byte[] bindata = br.ReadBytes(buffersize);
            MemoryStream ms = new MemoryStream(bindata);

            // The memory stream stays open and is not disposed here, because a Bitmap decoded from
            // a stream can need that stream for its lifetime.
            System.Drawing.Bitmap bmp =
                (System.Drawing.Bitmap)System.Drawing.Image.FromStream(ms);

            return bmp;
        }

        /// <summary>
        /// Read data and return <see cref="IObject"/>.
        /// </summary>
        /// <param name="br"><see cref="BinaryReader"/></param>
        /// <returns>Read Object</returns>
        public static IObject ReadObject(BinaryReader br)
        {
            IObject obj = new Object();
            // When importing is not allowed, nothing is read from the stream and the caller gets
            // null.
            if (!GraphicsControl.ImporterAllowed()) return null;

            try
            {
                string name = br.ReadString();
                // If the name does not resolve to a storable type, CreateObjectByName returns null
                // and the cast gives null, so Restore throws and the catch below reports it.
                obj = (IObject)CreateObjectByName(name);
                obj.Restore(br);
            }
            catch (Exception e)
            {
                // After a failed read the stream position is undefined, so later reads from the
                // same reader may be out of step.
                DialogResult result = MessageBox.Show(Convert.ToString(obj) + "Error occures when object reading " + e.Message);
            }

            // On failure this returns whatever obj held, which may be null or an instance whose
            // Restore did not finish.
            return obj;
        }

        /// <summary>
        /// Resolves a stored type name to a new instance, trying the executing assembly first and
        /// then every loaded assembly. Returns null if no storable type matches.
        /// </summary>
        internal static object CreateObjectByName(string FullClassname)
        {
            Assembly localass = Assembly.GetExecutingAssembly();
            Type type = localass.GetType(FullClassname);
            if (type != null)
            {
                // A name found in this assembly ends the search even when the type is not
                // storable, so no other assembly is tried for that name.
                return IsStorableType(type) ? Activator.CreateInstance(type) : null;
            }

            Assembly[] local = AppDomain.CurrentDomain.GetAssemblies();

            foreach (Assembly ass in local)
            {
                try
                {
                    // Only the simple assembly name, the part before the first comma, is used. An
                    // assembly is searched only when the class name contains that text, so a type
                    // whose namespace does not include its assembly name is not found here.
                    string[] names = ass.FullName.Split(new char[] { ',' });
                    if (FullClassname.Contains(names[0]))
                    {
                        Type inst = ass.GetType(FullClassname);
                        if (inst != null && IsStorableType(inst))
                        {
                            object ob1 = Activator.CreateInstance(inst);

                            return ob1;
                        }
                    }
                }
                catch (Exception) { }
            }

            return null;
        }

        /// <summary>
        /// Only concrete IObject types with a public parameterless constructor can be created,
        /// because Activator.CreateInstance needs that constructor and Restore needs the IObject
        /// contract.
        /// </summary>
        private static bool IsStorableType(Type type)
        {
            return typeof(IObject).IsAssignableFrom(type)
                && !type.IsAbstract
                && type.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>
        /// Read data and return <see cref="Object"/> as list.
        /// </summary>
        /// <param name="br"><see cref="BinaryReader"/></param>
        /// <returns>Read Objects</returns>
        public static List<Object> ReadObjects(BinaryReader br)
        {
            List<Object> objList = new List<Object>();
            try
            {
                // The count comes from the stream. Reading stops at the first failure, and the
                // items read before it are kept in the returned list.
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Object obj = (Object)CreateObjectByName(br.ReadString());
                    // A null from CreateObjectByName makes this throw, which ends the loop at that
                    // item.
                    obj.Restore(br);
                    objList.Add(obj);
                }
            }
            catch (Exception e)
            {
                DialogResult result = MessageBox.Show("Error occures when object reading " + e.Message);
            }
            return objList;
        }
    }
}
