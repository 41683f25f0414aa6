/*
 * Event argument types for the three download listener callbacks, each keeping the two values of
 * its callback read-only under the positional names P0 and P1.
 */
using System;
using Android.Runtime;

namespace Com.Vungle.Warren.Network {

	public class CompleteEventArgs : global::System.EventArgs {

		public CompleteEventArgs (long p0, global::Java.IO.File p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		/// <summary>
		/// Set only by the constructor and exposed through getters, so handlers cannot change what
		/// other handlers see.
		/// </summary>
		long p0;
		global::Java.IO.File p1;

		public long P0 {
			get { return p0; }
		}

		public global::Java.IO.File P1 {
			get { return p1; }
		}
	}

	public class ErrorEventArgs : global::System.EventArgs {

		public ErrorEventArgs (long p0, global::Java.Lang.Throwable p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		long p0;
		global::Java.Lang.Throwable p1;

		public long P0 {
			get { return p0; }
		}

		public global::Java.Lang.Throwable P1 {
			get { return p1; }
		}
	}

	public class ProgressEventArgs : global::System.EventArgs {

		public ProgressEventArgs (int p0, int p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
		int p0;
		int p1;

		public int P0 {
			get { return p0; }
		}

		public int P1 {
			get { return p1; }
		}
	}
}
