/*
 * Checks the comparison operators of tri_version, built field by field through V. Major decides
 * first, then Minor, then Revision, and for each differing case all four operators must agree.
 * Equal versions are neither less nor greater, but are both less-or-equal and greater-or-equal.
 */
using PlugIn;
using Xunit;

namespace IOBoard.Tests
{
	public class TriVersionTests
	{
		static tri_version V(int major, int minor, int revision) {
			tri_version v;
			v.Major = major;
			v.Minor = minor;
			v.Revision = revision;
			return v;
		}

		[Theory]
		[InlineData(1, 2, 3, 2, 0, 0)]   // Major decides
		[InlineData(1, 2, 9, 1, 3, 0)]   // Minor decides
		[InlineData(1, 2, 3, 1, 2, 4)]   // Revision decides
		public void Ordering_OnDifferingFields(int a1, int a2, int a3, int b1, int b2, int b3) {
			tri_version lo = V(a1, a2, a3), hi = V(b1, b2, b3);
			Assert.True(lo < hi);
			Assert.False(hi < lo);
			Assert.True(hi > lo);
			Assert.False(lo > hi);
			Assert.True(hi >= lo);
			Assert.False(lo >= hi);
			Assert.True(lo <= hi);
			Assert.False(hi <= lo);
		}

		[Fact]
		public void Ordering_OnEqualVersions() {
			tri_version a = V(1, 53, 0), b = V(1, 53, 0);
			Assert.False(a < b);
			Assert.False(a > b);
			Assert.True(a >= b);
			Assert.True(a <= b);
		}
	}
}
