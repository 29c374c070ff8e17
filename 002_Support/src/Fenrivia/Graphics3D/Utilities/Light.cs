/*
 * Holds one fixed-function light's colours, position, direction, spot and attenuation values,
 * starting from values read through Graphics3DManifestLoader in the constructor. Setup pushes that
 * state to the GL light named by lightIndex, choosing which parameters to send by the light kind,
 * and then enables or disables it. The Position, Direction and Size setters and Restore rebuild
 * the on-screen marker through UpdateMarkers, and Render draws that marker. Save and Restore read
 * and write the same fields in the same order inside a SaveBlock/RestoreBlock pair, so any change
 * to one must be mirrored in the other.
 */
using System;
using System.IO;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Management;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;
using GlApi = global::Graphics3D.OpenGL.GlApi;

namespace Fenrivia.Graphics3D.Utilities
{
	public class Light : Object, global::System.IDisposable 
	{
		#region Data Members
		internal const uint DefaultFlags9 = 0x00000000;

		/// <summary>
		/// Chooses the branch in Setup and UpdateMarkers; the constructor assigns it directly,
		/// while Copy and Restore go through the Type setter so that positionW is recomputed.
		/// </summary>
		internal LightType			kind;
		internal bool				isEnabled = false;
		internal float[]			m_Ambient;
		internal float[]			diffuseColors;
		internal float[]			specularColors;
		internal float[]			positionVector;
		internal float[]			directionVector;
		internal float				spotCutoff;
		internal float				spotExponent;
		internal LightIndex			lightIndex;
		/// <summary>
		/// Fourth component sent with the position or direction in Setup; the Type setter sets it
		/// to one loader value for Directional and another for Spot and Positional.
		/// </summary>
		internal float				positionW;
		internal float				attenuationConstant;
		internal float				attenuationLinear;
		internal float				attenuationQuadratic;
		/// <summary>
		/// Exposed only through IsGlobalSource; Save, Restore and Copy leave it untouched.
		/// </summary>
		internal bool				isGlobal = false;
		internal float				markerSize;

		/// <summary>
		/// Owns the marker geometry drawn by Render; it is released in Dispose.
		/// </summary>
		internal DisplayMarkers		markers;
		internal bool               isVisible = false;
		#endregion

		#region Construction
		/// <summary>
		/// Every starting value is a Graphics3DManifestLoader lookup by numeric id, so defaults are
		/// changed there rather than here.
		/// </summary>
		public Light() 
		{
			isGlobal = (Graphics3DManifestLoader.hyd(120465) != 0);

			// this is the size of the marker
			markerSize = Graphics3DManifestLoader.xgh(120469);

			// set the initial type
			kind = (LightType) Graphics3DManifestLoader.hyd(120473);

			// setup the light
			float[] l_Ambient = new float[Graphics3DManifestLoader.hyd(120477)];
			// The array gets its length from one hyd call and is then passed to hyd with a second
			// id before it is stored in the field.
			Graphics3DManifestLoader.hyd(l_Ambient, 120481);
			m_Ambient = l_Ambient;
			float[] l_Diffuse = new float[Graphics3DManifestLoader.hyd(120498)];
			Graphics3DManifestLoader.hyd(l_Diffuse, 120502);
			diffuseColors = l_Diffuse;
			float[] l_Specular = new float[Graphics3DManifestLoader.hyd(120519)];
			Graphics3DManifestLoader.hyd(l_Specular, 120523);
			specularColors = l_Specular;
			float[] l_Position = new float[Graphics3DManifestLoader.hyd(120540)];
			Graphics3DManifestLoader.hyd(l_Position, 120544);
			positionVector = l_Position;
			float[] l_Direction = new float[Graphics3DManifestLoader.hyd(120557)];
			// Only one element of the direction is assigned here, so every other element keeps the
			// language default of zero.
			l_Direction[Graphics3DManifestLoader.hyd(120561)] = Graphics3DManifestLoader.xgh(120565);
			directionVector = l_Direction;
			// kind was set directly above, not through Type, so positionW needs its own value
			// here.
			positionW = Graphics3DManifestLoader.xgh(120569);
			isEnabled = (Graphics3DManifestLoader.hyd(120573) != 0);
			spotCutoff = Graphics3DManifestLoader.xgh(120577);
			spotExponent = Graphics3DManifestLoader.xgh(120581);
			attenuationConstant = Graphics3DManifestLoader.xgh(120585);
			attenuationLinear = Graphics3DManifestLoader.xgh(120589);
			attenuationQuadratic = Graphics3DManifestLoader.xgh(120593);

			// create our display marker
			markers = new DisplayMarkers(Graphics3DManifestLoader.hyd(120597) != 0);
			// UpdateMarkers must stay last: it needs markers, kind, markerSize and the position
			// and direction arrays to be set already, or it fails on a null reference.
			markers.MarkerAttribute.Type = (MarkerType) Graphics3DManifestLoader.hyd(120601);

			// create our marker
			UpdateMarkers();
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Needs a current GL context and a valid lightIndex; stored values only reach GL when this
		/// runs, so setters have no visible effect until the next call.
		/// </summary>
		public void Setup() 
		{
			// ambient
			GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(119889), m_Ambient);

			// diffuse
			GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(119893), diffuseColors);

			// specular
			GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(119897), specularColors);

			// now the light position, direction and spot variables
			// are dependant on the type of light
			switch( kind )
			{
				case LightType.Directional:
					// Packs the first three direction components and positionW into a new array,
					// so the stored directionVector itself is never sent for this kind.
					float[] l_DirLight = new float[Graphics3DManifestLoader.hyd(119905)];
					l_DirLight[Graphics3DManifestLoader.hyd(119909)] = directionVector[Graphics3DManifestLoader.hyd(119913)];
					l_DirLight[Graphics3DManifestLoader.hyd(119917)] = directionVector[Graphics3DManifestLoader.hyd(119921)];
					l_DirLight[Graphics3DManifestLoader.hyd(119925)] = directionVector[Graphics3DManifestLoader.hyd(119929)];
					l_DirLight[Graphics3DManifestLoader.hyd(119933)] = positionW;
					GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(119901), l_DirLight);
					break;

				case LightType.Positional:
					float[] l_PosLight = new float[Graphics3DManifestLoader.hyd(119941)];
					l_PosLight[Graphics3DManifestLoader.hyd(119945)] = positionVector[Graphics3DManifestLoader.hyd(119949)];
					l_PosLight[Graphics3DManifestLoader.hyd(119953)] = positionVector[Graphics3DManifestLoader.hyd(119957)];
					l_PosLight[Graphics3DManifestLoader.hyd(119961)] = positionVector[Graphics3DManifestLoader.hyd(119965)];
					l_PosLight[Graphics3DManifestLoader.hyd(119969)] = positionW;
					GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(119937), l_PosLight);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(119973), attenuationConstant);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(119977), attenuationLinear);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(119981), attenuationQuadratic);
					// These two parameters get loader values rather than fields, so the spot
					// settings a caller has set do not apply to a Positional light.
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(119985), Graphics3DManifestLoader.xgh(119989));
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(119993), Graphics3DManifestLoader.xgh(119997));
					float[] l_Cutoff = new float[Graphics3DManifestLoader.hyd(120005)];
					l_Cutoff[Graphics3DManifestLoader.hyd(120009)] = Graphics3DManifestLoader.xgh(120013);
					GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(120001), l_Cutoff);
					break;

				case LightType.Spot:
					float[] l_SpotLight = new float[Graphics3DManifestLoader.hyd(120021)];
					l_SpotLight[Graphics3DManifestLoader.hyd(120025)] = positionVector[Graphics3DManifestLoader.hyd(120029)];
					l_SpotLight[Graphics3DManifestLoader.hyd(120033)] = positionVector[Graphics3DManifestLoader.hyd(120037)];
					l_SpotLight[Graphics3DManifestLoader.hyd(120041)] = positionVector[Graphics3DManifestLoader.hyd(120045)];
					l_SpotLight[Graphics3DManifestLoader.hyd(120049)] = positionW;
					GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(120017), l_SpotLight);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(120053), attenuationConstant);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(120057), attenuationLinear);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(120061), attenuationQuadratic);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(120065), spotCutoff);
					GlApi.Lightf((int) lightIndex, Graphics3DManifestLoader.hyd(120069), spotExponent);
					GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(120073), directionVector);
					break;
			}

			// Enabled only stores the flag; this is the one place it becomes a GL enable or
			// disable.
			if( isEnabled )
				GlApi.Enable((int) lightIndex);
			else
				GlApi.Disable((int) lightIndex);
		}

		/// <summary>
		/// Dim() scales the diffuse and specular components by the specified factor
		/// </summary>
		/// <param name="dimPercentage">This is a float value, in a range from .00-1.00. It represents the fraction of intensity kept by the two light components.</param>
		public void DimLight(float dimPercentage)
		{
			//Creates a new array with dim character, this parameter is set by the developer.
			float[] l_DimDiffuse = new float[Graphics3DManifestLoader.hyd(120077)];
			// Works on copies, so diffuseColors and specularColors keep full strength and the next
			// Setup undoes the dimming; for example a stored 0.8 with a factor of 0.5 sends 0.4.
			l_DimDiffuse[Graphics3DManifestLoader.hyd(120081)] = diffuseColors[Graphics3DManifestLoader.hyd(120085)] * dimPercentage;
			l_DimDiffuse[Graphics3DManifestLoader.hyd(120089)] = diffuseColors[Graphics3DManifestLoader.hyd(120093)] * dimPercentage;
			l_DimDiffuse[Graphics3DManifestLoader.hyd(120097)] = diffuseColors[Graphics3DManifestLoader.hyd(120101)] * dimPercentage;
			l_DimDiffuse[Graphics3DManifestLoader.hyd(120105)] = diffuseColors[Graphics3DManifestLoader.hyd(120109)] * dimPercentage;
			float[] l_DimSpecular = new float[Graphics3DManifestLoader.hyd(120113)];
			l_DimSpecular[Graphics3DManifestLoader.hyd(120117)] = specularColors[Graphics3DManifestLoader.hyd(120121)] * dimPercentage;
			l_DimSpecular[Graphics3DManifestLoader.hyd(120125)] = specularColors[Graphics3DManifestLoader.hyd(120129)] * dimPercentage;
			l_DimSpecular[Graphics3DManifestLoader.hyd(120133)] = specularColors[Graphics3DManifestLoader.hyd(120137)] * dimPercentage;
			l_DimSpecular[Graphics3DManifestLoader.hyd(120141)] = specularColors[Graphics3DManifestLoader.hyd(120145)] * dimPercentage;
			// We don't want the ambient light dimming of course, maintain object contrast under any light situation
			GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(120149), m_Ambient);
			//Now we change the old light arrays with the new ones that have been created
			GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(120153), l_DimDiffuse);
			// Nothing here enables the light or resends its position, so it assumes Setup has
			// already run for this lightIndex.
			GlApi.Lightfv((int) lightIndex, Graphics3DManifestLoader.hyd(120157), l_DimSpecular);
		}

		/// <summary>
		/// Clearing first keeps repeated calls, one per setter change, from piling up markers.
		/// </summary>
		internal void UpdateMarkers() 
		{
			// clear the array
			markers.Clear();

			// a marker for the light
			switch( kind )
			{
				case LightType.Directional:
					// A directional light has no position, so its marker is placed at the
					// direction vector's coordinates.
					markers.AddMarker(new Vector3(directionVector[Graphics3DManifestLoader.hyd(120161)], directionVector[Graphics3DManifestLoader.hyd(120165)], directionVector[Graphics3DManifestLoader.hyd(120169)]), markerSize);
					break;
				case LightType.Spot:
				case LightType.Positional:
					markers.AddMarker(new Vector3(positionVector[Graphics3DManifestLoader.hyd(120173)], positionVector[Graphics3DManifestLoader.hyd(120177)], positionVector[Graphics3DManifestLoader.hyd(120181)]), markerSize);
					break;
			}

			// lock list
			markers.ClipArray();
		}
		#endregion

		#region Virtual Methods
		/// <summary>
		/// Draws only the marker, not the light's effect; the arguments are loader values and the
		/// returned id is held in a local.
		/// </summary>
		public virtual void Render(Viewport viewer) 
		{
			// Render the marker
			uint collisionId = this.markers.Render(viewer, (byte) Graphics3DManifestLoader.hyd(120185), (uint) Graphics3DManifestLoader.hyd(120189), (Graphics3DManifestLoader.hyd(120193) != 0));
		}
		#endregion

		#region SaveBlockable Overrides
		/// <summary>
		/// The cast throws if source is not a Light; the arrays are copied element by element into
		/// this light's own arrays, so both lights keep separate storage.
		/// </summary>
		public override void Copy(IObject source) 
		{
			// copy base class
			base.Copy (source);

			// pass it generically
			Light lightSource = (Light) source;

			// copy all state
			this.Type = lightSource.Type;
			// The count comes from the loader, so each source array must hold at least that many
			// elements.
			System.Array.Copy(lightSource.Ambient, 0, m_Ambient, 0, Graphics3DManifestLoader.hyd(120197));
			System.Array.Copy(lightSource.Diffuse, 0, diffuseColors, 0, Graphics3DManifestLoader.hyd(120201));
			System.Array.Copy(lightSource.Specular, 0, specularColors, 0, Graphics3DManifestLoader.hyd(120205));
			System.Array.Copy(lightSource.Position, 0, positionVector, 0, Graphics3DManifestLoader.hyd(120209));
			System.Array.Copy(lightSource.Direction, 0, directionVector, 0, Graphics3DManifestLoader.hyd(120213));
			// markerSize, isVisible and isGlobal are not copied, and the markers are not rebuilt
			// here.
			this.Enabled = lightSource.Enabled;
			spotCutoff = lightSource.SpotCutoff;
			spotExponent = lightSource.SpotExponent;
			attenuationConstant = lightSource.AttenuationConstant;
			attenuationLinear = lightSource.AttenuationLinear;
			attenuationQuadratic = lightSource.AttenuationQuadratic;
			lightIndex = lightSource.Index;
		}

		/// <summary>
		/// The base class writes its data first, then the block header; Restore reads in exactly
		/// this order.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			// save base class
			base.Save (bw);

			// store our serialize block while we save this light, start by setting
			// a known constant
			SaveBlock sb = new SaveBlock(bw, (uint) Graphics3DManifestLoader.hyd(120217), Graphics3DManifestLoaderAlt.hyh(94586));

			// save light type
			bw.Write(System.Convert.ToInt32(kind));

			// save ambient light information
			foreach(float ambient in m_Ambient) 
				bw.Write((float) ambient);

			// save diffuse light information
			foreach(float diffuse in diffuseColors) 
				bw.Write((float) diffuse);

			// save specular light information
			foreach(float specular in specularColors) 
				bw.Write((float) specular);

			// save position light information
			foreach(float position in positionVector) 
				bw.Write((float) position);

			// save direction light information
			foreach(float direction in directionVector) 
				bw.Write((float) direction);

			// save boolean enabled
			bw.Write((isEnabled));

			// save spot light information
			bw.Write(spotCutoff);
			// The floats follow the one-byte boolean with no padding, so reordering any write
			// breaks files that already exist.
			bw.Write(spotExponent);
			bw.Write(attenuationConstant);
			bw.Write(attenuationLinear);
			bw.Write(attenuationQuadratic);

			// save light index
			bw.Write(System.Convert.ToInt32(lightIndex));

			// size
			bw.Write(markerSize);

			// visible
			bw.Write(isVisible);

			// save marker attributes
			this.markers.MarkerAttribute.Save(bw);

			// save footer
			sb.SaveFooter(bw);
		}

		/// <summary>
		/// Reads into the arrays the constructor allocated, so it relies on the constructor having
		/// run and those arrays being long enough for the loop bounds.
		/// </summary>
		public override void Restore(BinaryReader br)
		{
			// restore base class
			base.Restore (br);

			// read our block header
			RestoreBlock rb = new RestoreBlock(br, (uint) Graphics3DManifestLoader.hyd(120261), Graphics3DManifestLoaderAlt.hyh(94586));

			// load back light type
			this.Type = (LightType) br.ReadInt32();

			// Read in new colors!
			for( int i = Graphics3DManifestLoader.hyd(120265) ; i < Graphics3DManifestLoader.hyd(120273) ; i += Graphics3DManifestLoader.hyd(120269) )
				m_Ambient[i] = br.ReadSingle();
			// The loop bounds come from the loader, not from the saved data, so they must equal
			// the lengths Save wrote through foreach or later fields are read from the wrong
			// offsets.
			for( int i = Graphics3DManifestLoader.hyd(120277) ; i < Graphics3DManifestLoader.hyd(120285) ; i += Graphics3DManifestLoader.hyd(120281) )
				diffuseColors[i] = br.ReadSingle();
			for( int i = Graphics3DManifestLoader.hyd(120289) ; i < Graphics3DManifestLoader.hyd(120297) ; i += Graphics3DManifestLoader.hyd(120293) )
				specularColors[i] = br.ReadSingle();
			for( int i = Graphics3DManifestLoader.hyd(120301) ; i < Graphics3DManifestLoader.hyd(120309) ; i += Graphics3DManifestLoader.hyd(120305) )
				positionVector[i] = br.ReadSingle();

			// Direction 
			for( int i = Graphics3DManifestLoader.hyd(120313) ; i < Graphics3DManifestLoader.hyd(120321) ; i += Graphics3DManifestLoader.hyd(120317) )
				directionVector[i] = br.ReadSingle();

			// restore enabled flag
			this.Enabled = br.ReadBoolean();

			// read back spot information as well
			spotCutoff = br.ReadSingle();
			// Assigned straight to the fields, so the clamping in the property setters is not
			// applied to loaded values.
			spotExponent = br.ReadSingle();
			attenuationConstant = br.ReadSingle();
			attenuationLinear = br.ReadSingle();
			attenuationQuadratic = br.ReadSingle();

			// read back index
			lightIndex = (LightIndex) br.ReadInt32();

			// size
			markerSize = br.ReadSingle();

			// visible
			isVisible = br.ReadBoolean();

			// read back marker attributes
			this.markers.MarkerAttribute.Restore(br);

			// update our markers
			UpdateMarkers();

			// load footer
			rb.RestoreFooter(br);
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Frees only the marker resources; the GL light itself is not disabled.
		/// </summary>
		public virtual void Dispose()
		{
			this.markers.Dispose();
		}

		#endregion

		#region Properties

		//Handles the light properties!
		public float[] Ambient
		{
			get 
			{ 
				return m_Ambient; 
			}
			// Stores the caller's array reference and then clamps it in place, so the caller's own
			// array is edited and later changes to it affect this light.
			set
			{
				m_Ambient=value;
				// The range and bounds come from the loader; an array shorter than the upper bound
				// throws IndexOutOfRangeException.
				for( int i = Graphics3DManifestLoader.hyd(120325) ; i < Graphics3DManifestLoader.hyd(120349) ; i += Graphics3DManifestLoader.hyd(120345) ) 
				{
					if( m_Ambient[i] < Graphics3DManifestLoader.xgh(120329) )
						m_Ambient[i] = Graphics3DManifestLoader.xgh(120333);
					if( m_Ambient[i] > Graphics3DManifestLoader.xgh(120337) )
						m_Ambient[i] = Graphics3DManifestLoader.xgh(120341);
				}
			}
		}

		public float[] Diffuse
		{
			get 
			{ 
				return diffuseColors; 
			}
			set 
			{
				diffuseColors=value;
				for( int i = Graphics3DManifestLoader.hyd(120353) ; i < Graphics3DManifestLoader.hyd(120377) ; i += Graphics3DManifestLoader.hyd(120373) ) 
				{
					if( diffuseColors[i] < Graphics3DManifestLoader.xgh(120357) )
						diffuseColors[i] = Graphics3DManifestLoader.xgh(120361);
					if( diffuseColors[i] > Graphics3DManifestLoader.xgh(120365) )
						diffuseColors[i] = Graphics3DManifestLoader.xgh(120369);
				}
			}
		}

		public float[] Specular
		{
			get 
			{ 
				return specularColors; 
			}
			set 
			{
				specularColors=value;
				for( int i = Graphics3DManifestLoader.hyd(120381) ; i < Graphics3DManifestLoader.hyd(120405) ; i += Graphics3DManifestLoader.hyd(120401) ) 
				{
					if( specularColors[i] < Graphics3DManifestLoader.xgh(120385) )
						specularColors[i] = Graphics3DManifestLoader.xgh(120389);
					if( specularColors[i] > Graphics3DManifestLoader.xgh(120393) )
						specularColors[i] = Graphics3DManifestLoader.xgh(120397);
				}
			}
		}

		public float[] Position 
		{
			get 
			{ 
				return positionVector;
			}
			// Stores the reference as given, without clamping, and rebuilds the marker so it
			// follows the new position.
			set 
			{
				positionVector=value;
				this.UpdateMarkers();
			}
		}
		public bool Enabled
		{
			get 
			{ 
				return isEnabled;
			}
			set
			{
				isEnabled=value;
			}
		}
		public float SpotCutoff
		{
			get 
			{ 
				return spotCutoff;
			}
			set 
			{
				// Both bounds are inclusive, so a value exactly equal to a bound is also replaced
				// by the loader's value.
				if( value <= Graphics3DManifestLoader.xgh(120409) ) value = Graphics3DManifestLoader.xgh(120413);
				if( value >= Graphics3DManifestLoader.xgh(120417) ) value = Graphics3DManifestLoader.xgh(120421);
				spotCutoff = value;
			}
		}
		public LightIndex Index 
		{
			get 
			{ 
				return lightIndex; 
			}
			set
			{
				lightIndex=value;
			}
		}

		public LightType Type 
		{
			get 
			{ 
				return kind; 
			}
			set
			{
				// Changing the kind does not rebuild the marker, and positionW reaches GL only on
				// the next Setup.
				kind = value;
				switch( kind )
				{
					case LightType.Directional:
						positionW = Graphics3DManifestLoader.xgh(120425);
						break;
					case LightType.Spot:
					case LightType.Positional:
						positionW = Graphics3DManifestLoader.xgh(120429);
						break;
				}
			}
		}

		public float SpotExponent
		{
			get 
			{ 
				return spotExponent;
			}
			set 
			{
				// Only a lower bound is enforced here; values above it pass through unchanged.
				if( value <= Graphics3DManifestLoader.xgh(120433) ) value = Graphics3DManifestLoader.xgh(120437);
				spotExponent = value;
			}
		}

		public float[] Direction
		{
			get 
			{ 
				return directionVector;
			}
			// Like Position, the array is shared with the caller, and Setup sends it unchanged for
			// Spot lights.
			set 
			{
				directionVector=value;
				this.UpdateMarkers();
			}
		}
		
		public float AttenuationConstant 
		{
			get 
			{ 
				return attenuationConstant;
			}
			set 
			{
				// The same lower-bound-only rule applies to all three attenuation setters.
				if( value <= Graphics3DManifestLoader.xgh(120441) ) value = Graphics3DManifestLoader.xgh(120445);
				attenuationConstant = value;
			}
		}
		public float AttenuationLinear 
		{
			get 
			{ 
				return attenuationLinear;
			}
			set 
			{
				if( value <= Graphics3DManifestLoader.xgh(120449) ) value = Graphics3DManifestLoader.xgh(120453);
				attenuationLinear = value;
			}
		}
		public float AttenuationQuadratic 
		{
			get 
			{ 
				return attenuationQuadratic;
			}
			set 
			{
				if( value <= Graphics3DManifestLoader.xgh(120457) ) value = Graphics3DManifestLoader.xgh(120461);
				attenuationQuadratic = value;
			}
		} 
		
		public bool IsGlobalSource
		{
			get { return isGlobal; }
			set { isGlobal = value; }
		}
        public bool Visible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

		public float Size
		{
			get { return markerSize; }
			set 
			{
				// Leaving early on an unchanged value avoids a needless marker rebuild.
				if( markerSize == value ) return;
				// register change
				markerSize = value;
				UpdateMarkers();
			}
		}

		/// <summary>
		/// Values are cast to int and passed to GlApi as the light id, so they must stay the
		/// consecutive GL light constants starting at the one marked GL_LIGHT0.
		/// </summary>
		public enum LightIndex
		{
			Light0 = 0x4000, // GL_LIGHT0
			Light1 = 0x4001,
			Light2 = 0x4002,
			Light3 = 0x4003,
			Light4 = 0x4004,
			Light5 = 0x4005,
			Light6 = 0x4006,
			Light7 = 0x4007
		}
		#endregion
	}
}
