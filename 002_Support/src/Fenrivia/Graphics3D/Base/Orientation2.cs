using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>Unit orientation vector.</summary>
	public class Orientation2
	{
		//unit orientation vector
		internal Vector2 UnitNormal;
		// user defined vector
		internal Vector2 InputNormal;
		/// <summary>True if user has set a normal.</summary>
		internal bool DipFixedFlag;
		internal static double DefaultDip = 0;

		public Orientation2()
		{
			InputNormal = new Vector2(0,0);
			UnitNormal = new Vector2(0,0);
			DipFixedFlag = false;
		}

		/// <summary>
		/// DipFixedFlag stays false here and in the dip constructor; only SetDip and the Normal
		/// setter set it.
		/// </summary>
		public Orientation2(Vector2 norm)
		{
			InputNormal = norm;
			UnitNormal = norm.Unit();
		}

		public Orientation2(double dip)
		{
			UnitNormal = GetNormFromDip(dip);
			InputNormal = UnitNormal;
		}

		public Orientation2(Orientation2 o)
		{
			UnitNormal = o.UnitNormal;
			InputNormal = o.InputNormal;
			DipFixedFlag = o.DipFixedFlag;
		}

		public static bool operator==(Orientation2 o1,Orientation2 o2)
		{
			// Only UnitNormal is compared. InputNormal and DipFixedFlag do not affect equality,
			// which matches GetHashCode.
			if(ReferenceEquals(o1,o2))
				return true;
			if(ReferenceEquals(o1,null) || ReferenceEquals(o2,null))
				return false;
			return o1.UnitNormal == o2.UnitNormal;
		}

		public static bool operator!=(Orientation2 o1,Orientation2 o2)
		{
			return !(o1 == o2);
		}

		public override bool Equals(object obj)
		{
			if(obj is Orientation2)
			{
				Orientation2 o = (Orientation2)obj;
				return (this.UnitNormal == o.UnitNormal);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return this.UnitNormal.GetHashCode();
		}

		/// <summary>Get the unit normal from a dip angle.</summary>
		public static Vector2 GetNormFromDip(double dip)
		{
			// Dip is in radians, measured from +Y toward +X: dip 0 gives (0,1), and π/2 gives
			// about (1,0).
			Vector2 v = new Vector2((double)Math.Sin(dip),(double)Math.Cos(dip));
			return v;
		}

		/// <summary>Get the dip angle from a normal vector.</summary>
		public static double GetDipFromNorm(Vector2 norm)
		{
			Vector2 n = norm.Unit();
			// A normal of zero length returns dip 0.
			if(n.Mag2() == 0)
				return(0);
			double a;
			if(n.X == 0)
				a = (n.Y > 0) ? Math.PI/2 : -Math.PI/2;
			else
				a = Math.Atan2(n.Y,n.X);
			// Turns the angle from +X into one from +Y. Example: (1,1) has atan2 π/4, which gives
			// dip π/4.
			a = (Math.PI/2) - a;
			// Adding 2π and then reducing leaves the result in (0, 2π].
			a += (2*Math.PI);
			while(a > Math.PI*2)
				a -= 2*Math.PI;
			while(a < 0)
				a += 2*Math.PI;
			return a;
		}


		/// <summary>return the norm that corresponds to the given angle in radians</summary>
		internal static Vector2 GetNormFromReversedDip(double a)
		{
			// Negating the angle mirrors X, so the result is (−sin a, cos a).
			return GetNormFromDip(-a);
		}
    
		/// <summary>Return the angle in radians of the orientation</summary>
		internal double GetReversedDip()
		{
			return GetReversedDipFromNorm(UnitNormal);
		}

		/// <summary>Set the unit normal from dip angle.</summary>
		internal void SetReversedDip(double a)
		{
			// Unlike SetDip, this leaves DipFixedFlag unchanged.
			InputNormal = UnitNormal = GetNormFromReversedDip(a);
		}

		/// <summary>Set the unit normal from dip angle.</summary>
		public void SetDip(double dip)
		{
			InputNormal = UnitNormal = GetNormFromDip(dip);
			DipFixedFlag = true;
		}

		/// <summary>Get the dip angle from normal.</summary>
		public double GetDip()
		{
			return GetDipFromNorm(UnitNormal);
		}
	
		/// <summary>Returns the angle in radians of the orientation.</summary>
		internal static double GetReversedDipFromNorm(Vector2 a)
		{
			// The negated dip is wrapped into [0, 2π): dip π/4 gives 7π/4.
			double xx = -GetDipFromNorm(a);
			while(xx > 2*Math.PI)
				xx -= 2*Math.PI;
			while(xx < 0)
				xx += 2*Math.PI;
			return xx;
		}
	
		#region Persistance
		/// <summary>
		/// Restore reads in the same order: unit normal, user normal, then the flag.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			UnitNormal.Save(bw);
			InputNormal.Save(bw);
			bw.Write(DipFixedFlag);
		}

		public void Restore(BinaryReader br)
		{
			UnitNormal.Restore(br);
			InputNormal.Restore(br);
			DipFixedFlag = br.ReadBoolean();
		}
		#endregion

		#region Copying
		public Orientation2 Clone()
		{
			Orientation2 o = new Orientation2();
			o.UnitNormal = this.UnitNormal;
			o.InputNormal = this.InputNormal;
			o.DipFixedFlag = this.DipFixedFlag;
			return o;
		}
		#endregion

		public Vector2 Normal 
		{ 
			get
			{
				return UnitNormal;
			} 
			set
			{
				// Equality and dip use the unit vector. The raw value is kept in InputNormal for
				// UserNormal.
				UnitNormal = value.Unit();
				InputNormal = value;
				DipFixedFlag = true;
			}
		}

		public Vector2 UserNormal 
		{ 
			get
			{
				return InputNormal;
			} 
		}
	
		internal bool IsDipFixed 
		{ 
			get
			{
				return DipFixedFlag;
			} 
		}
	}
}
