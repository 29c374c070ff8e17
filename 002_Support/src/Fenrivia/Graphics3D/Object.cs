using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.ComponentModel;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;

using Support;

namespace Fenrivia.Graphics3D {
	/// <summary>
	/// The base class for all protected types.
	/// </summary>
	[TypeConverterAttribute(typeof(Object.ObjectTypeConverter))]
	[DescriptionAttribute("Expand to see attributes.")]
	public class Object : IObject {
		internal const uint DefaultFlags = 0;

		// Data _______________________________________________________________
		internal string name;
		internal Hashtable attributes;

		// Events _____________________________________________________________
		private EventHandler nameChanged;
		///<summary>Event handler for the propertyValueChanged event.</summary>
		private EventHandler propertyValueChanged;

		// Constructors _______________________________________________________

		public Object() {
			// With no name given, the default name is the runtime type name, so subclasses get
			// their own type name.
			name = this.GetType().Name;
		}

		public Object(string name) {
			this.name = name;
		}

		// Interface __________________________________________________________

		public virtual void Save(BinaryWriter bw) {
			// Write object header.
			SaveBlock header = new SaveBlock(bw, DefaultFlags, Graphics3DManifestLoaderAlt.FetchString(2967));

			// Write's the name of this object.
			if (name == null) {
				// A flag written first lets Restore tell a null name from an empty one.
				bw.Write(false);
			} else {
				bw.Write(true);
				bw.Write(name);
			}

			// Write's the attributes of this object.
			if (attributes != null) {
				// The layout is a count followed by key/value string pairs. Keys and values must
				// be strings, or the casts throw midway through the write.
				bw.Write(attributes.Count);
				foreach (object key in attributes.Keys) {
					bw.Write((String) key);
					bw.Write((String) attributes[key]);
				}
			} else {
				bw.Write(0);
			}

			// Write object footer.
			header.SaveFooter(bw);
		}

		/// <summary>
		/// Must read in exactly the order Save writes: header, name flag, name, count, pairs,
		/// footer.
		/// </summary>
		public virtual void Restore(BinaryReader br) {
			// Read object header.
			RestoreBlock header = new RestoreBlock(br, DefaultFlags, Graphics3DManifestLoaderAlt.FetchString(2967));

			// Read the name of this object.
			if (br.ReadBoolean())
				name = br.ReadString();

			// Read the attributes of this object.
			int count = br.ReadInt32();
			if (count > 0)
				attributes = new Hashtable();
			for (int i = 0; i < count; i++) {
				// Hashtable.Add throws on a duplicate key. The table is created only when the
				// count is positive.
				attributes.Add(br.ReadString(), br.ReadString());
			}

			// Read object footer.
			header.RestoreFooter(br);
		}

		/// <summary>
		/// Sets an attribute for a given type. If the type already exists or not will be handled automatically.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="value"></param>
		public virtual void SetAttribute(string type, string value) {
			// This is an upsert: it overwrites an existing key and creates the table on first use.
			if (attributes != null) {
				if (attributes.Contains(type))
					attributes[type] = value;
				else
					attributes.Add(type, value);
			} else {
				attributes = new Hashtable();
				attributes.Add(type, value);
			}
		}

		/// <summary>
		/// Gets an attribute for a given type. If exsist will return its value otherwise will return null.
		/// </summary>
		/// <param name="type"></param>
		public virtual string GetAttribute(string type) {
			// The Hashtable indexer returns null for a missing key, so "absent" and "no table"
			// look the same to callers.
			if (attributes != null)
				return (string) attributes[type];
			return null;
		}

		/// <summary>
		/// Only the attributes are cleared. The name and event handlers stay as they are.
		/// </summary>
		public virtual void Clear() {
			if (attributes != null)
				attributes.Clear();
		}

		/// <summary>
		/// Copy a given object to this object. this will clear the current data in this object.
		/// </summary>
		/// <param name="source"></param>
		public virtual void Copy(IObject source) {
			// Clear the current data.
			this.Clear();

			// Coppy the local data.
			this.name = source.Name;

			// Coppy the inherited data.
			Object src = (Object) source;
			// The table is rebuilt only when the source has one. Otherwise the one emptied by
			// Clear stays in place.
			if (src.attributes != null) {
				attributes = new Hashtable();
				foreach (object key in src.attributes.Keys) {
					attributes.Add(key, src.attributes[key]);
				}
			}
		}

		public virtual Object Clone() {
			// Create new instance from this type.
			String fullName = this.GetType().FullName;
			// The runtime type must be creatable from its full name, and Copy must accept this as
			// its source.
			Object o = (Object) GBinaryReader.CreateObjectByName(fullName);

			// Copy the object.
			o.Copy(this);

			// Return the new instance that was created.
			return o;
		}

		/// <summary>
		/// Validates this instance for run-time correctness.
		/// </summary>
		/// <returns>true if this instance of the Image is in a valid state, otherwise false.</returns>
		public virtual bool Validate() {
			return true;
		}

		///<summary>Event raised when the name of current instance has been changed. Use the NameChangedEventArgs class to find out wich instance (oldObject) will be changed.</summary>
		public event EventHandler NameChanged {
			// Lock-free subscribe. The combined delegate is swapped in only if no other thread
			// changed the field meanwhile, and the loop retries until the swap succeeds.
			add {
				EventHandler handler;
				EventHandler value2 = this.nameChanged;
				do {
					handler = value2;
					EventHandler handler3 = (EventHandler) System.Delegate.Combine(handler, value);
					value2 = System.Threading.Interlocked.CompareExchange(ref this.nameChanged, handler3, handler);
				} while (value2 != handler);
			}
			remove {
				EventHandler handler;
				EventHandler value2 = this.nameChanged;
				do {
					handler = value2;
					EventHandler handler3 = (EventHandler) System.Delegate.Remove(
					                                                       	handler,
					                                                       	value
					                                                       	);
					value2 = System.Threading.Interlocked.CompareExchange(ref this.nameChanged, handler3, handler);
				} while (value2 != handler);
			}
		}

		///<summary>
		///Raises the OnPropertyValueChanged (PropertyValueChanged) event.
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		public virtual void OnPropertyValueChanged(object sender, EventArgs e) {
			if (propertyValueChanged != null)
				propertyValueChanged(sender, e);
		}
		///<summary>Event raised when user attempts to alters property values (not the type of value) of this Object.</summary>
		public event EventHandler PropertyValueChanged {
			add {
				EventHandler secondValue;
				EventHandler firstValue = this.propertyValueChanged;
				do {
					secondValue = firstValue;
					EventHandler value2 = (EventHandler) System.Delegate.Combine(
					                                                      	secondValue,
					                                                      	value
					                                                      	);
					firstValue = System.Threading.Interlocked.CompareExchange(
					                                                   	ref this.propertyValueChanged,
					                                                   	value2,
					                                                   	secondValue
					                                                   	);
				} while (firstValue != secondValue);
			}
			remove {
				EventHandler secondValue;
				EventHandler firstValue = this.propertyValueChanged;
				do {
					secondValue = firstValue;
					EventHandler value2 = (EventHandler) System.Delegate.Remove(
					                                                     	secondValue,
					                                                     	value
					                                                     	);
					firstValue = System.Threading.Interlocked.CompareExchange(
					                                                   	ref this.propertyValueChanged,
					                                                   	value2,
					                                                   	secondValue
					                                                   	);
				} while (firstValue != secondValue);
			}
		}

		///<summary>
		///Raises the NameChanged event.
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		public virtual void OnNameChanged(object sender, EventArgs e) {
			if (nameChanged != null)
				nameChanged(this, e);
		}

		// Public properties __________________________________________________

		[DescriptionAttribute("The name of current instance")]
		public virtual string Name {
			get { return name; }
			set {
				// Assigning the same name raises no event.
				if (name == value) return;
				string oldName = name;
				name = value;
				if (nameChanged != null)
					OnNameChanged(this, new NameChangedEventArgs(oldName, value));
			}
		}

		// Internal Methods ___________________________________________________

		internal virtual void Initialize2(object owner) { }

		internal virtual bool MatchToken(object owner, string[] data, ref int index) {
			if (data[index] == Graphics3DManifestLoaderAlt.FetchString(2967)) {
				index++;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Depth counts the steps up to System.Object. For example, a class deriving straight from
		/// System.Object has depth 1. The walk moves to base types until one matches both name and
		/// depth, or the type becomes null.
		/// </summary>
		internal virtual void FindTypeInHierarchy(object owner, Type type, string name, int backwardCount) {
			int classBackCount = 0;

			// Check if type is null.
			if (type == null)
				// Type is null, return.
				return;

			// Calculate the count of the back steps requested for reaching to the base.
			Type baseType = type.BaseType;
			while (baseType != null) {
				classBackCount++;
				baseType = baseType.BaseType;
			}

			// Check if type is equal to name and that backward count is equal to backwardCount.
			if (classBackCount == backwardCount)
				if (type.Name == name) {
					Initialize2(owner);
					return;
				}

			// Continue calling this function (recursive).
			FindTypeInHierarchy(owner, type.BaseType, name, backwardCount);
		}

		/// <summary>
		/// By default nothing is accepted and everything is rejected, so subclasses must override
		/// to opt in.
		/// </summary>
		internal virtual bool IsAccepted(object owner) {
			return false;
		}

		internal virtual bool IsRejected(object owner) {
			return true;
		}

		///<summary>
		///Converts a scene's Object object to an instance descriptor typed as a string.
		///</summary>
		internal class ObjectTypeConverter : ExpandableObjectConverter {
			///<summary>
			///Determines whether this converter can convert an object to the specified type, using the specified context.
			///</summary>
			///<returns>
			///true if this <see cref="T:System.ComponentModel.TypeConverter"></see> can perform the conversion; otherwise, false.
			///</returns>
			///<param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
			///<param name="destinationType">A <see cref="T:System.Type"></see> that represents the type you want to convert to. </param>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				// Reporting conversion to Object lets property grids treat the value as
				// expandable.
				if (destinationType == typeof(Object))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			///<summary>
			///Converts the given object to the specified type, using the specified context and culture information.
			///</summary>
			///<returns>
			///An <see cref="T:System.Object"></see> that represents the converted value.
			///</returns>
			///<param name="culture">A <see cref="T:System.Globalization.CultureInfo"></see>. If null is passed, the current culture is assumed.</param>
			///<param name="value">The <see cref="T:System.Object"></see> to convert.</param>
			///<param name="destinationType">The <see cref="T:System.Type"></see> to convert the value parameter to.</param>
			///<param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
			///<exception cref="T:System.ArgumentNullException">The destinationType parameter is null.</exception>
			///<exception cref="T:System.NotSupportedException">The conversion cannot be performed.</exception>
			public override object ConvertTo(
				ITypeDescriptorContext context,
				CultureInfo culture,
				object value,
				Type destinationType
				) {
				// An empty string shows a blank label in the grid while the attributes stay
				// expandable below it.
				if (destinationType == typeof(string)) {
					if (value is Object)
						return "";
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			///<summary>
			///Determines whether this converter can convert an object of the given type to the type of this converter, using the specified context.
			///</summary>
			///<returns>
			///true if this <see cref="T:System.ComponentModel.TypeConverter"></see> can perform the conversion; otherwise, false.
			///</returns>
			///<param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
			///<param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you want to convert from. </param>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
				if (sourceType == typeof(string)) {
					return true;
				}
				return base.CanConvertFrom(context, sourceType);
			}
		}
	}
}
