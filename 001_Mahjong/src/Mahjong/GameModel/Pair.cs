/*
 * Holds two settable values under data-contract serialization, and the screens use it to pass a
 * pack and a level index.
 */
using System.Runtime.Serialization;

namespace Mahjong.GameModel
{
	[DataContract]
	public class Pair<T1, T2>
	{
		[DataMember]
		public T1 First { get; set; }

		[DataMember]
		public T2 Second { get; set; }

		public Pair() { }

		public Pair(T1 first, T2 second) { First = first; Second = second; }
	}
}
