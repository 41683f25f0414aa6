using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Mahjong.GameModel
{
	/// <summary>
	/// A tile's place on the board: column X, row Y and layer Z. Two points with the same values are
	/// equal.
	/// </summary>
	[DataContract]
	[TypeConverter(typeof(KeyConverter))]
	public class Point3d
	{
		[DataMember]
		public int X { get; set; }

		[DataMember]
		public int Y { get; set; }

		[DataMember]
		public int Z { get; set; }

		public Point3d() { }

		public Point3d(int x, int y, int z) { X = x; Y = y; Z = z; }

		public override bool Equals(object obj) => obj is Point3d p && p.X == X && p.Y == Y && p.Z == Z;

		public override int GetHashCode() => (X * 397 ^ Y) * 397 ^ Z;

		public static bool operator ==(Point3d a, Point3d b) => ReferenceEquals(a, b) || (a is not null && a.Equals(b));

		public static bool operator !=(Point3d a, Point3d b) => !(a == b);

		/// <summary>The form JSON uses for a dictionary key; Parse reads it back.</summary>
		public override string ToString() => X + "," + Y + "," + Z;

		public static Point3d Parse(string s)
		{
			var parts = s.Split(',');
			return new Point3d(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
		}

		/// <summary>
		/// Lets JSON read a dictionary key back through Parse. It converts only from a string, so a
		/// Point3d that is not a key is still written as an object.
		/// </summary>
		class KeyConverter : TypeConverter
		{
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => false;

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => Parse((string)value);
		}
	}
}
