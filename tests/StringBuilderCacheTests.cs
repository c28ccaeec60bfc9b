/*
 * Tests StringBuilderCache's reuse rules. A released builder comes back from the next Acquire on
 * the same thread with its text cleared. A builder whose capacity is below the request, or one
 * that is too large, is not handed out.
 */
using System.Text;
using UnityEngine.GameFramework;
using Xunit;

namespace GameFramework.Tests {
    public class StringBuilderCacheTests {
        [Fact]
        public void ReleasedBuilderComesBackEmptied() {
            StringBuilder sb = StringBuilderCache.Acquire(300);
            sb.Append("abc");
            Assert.Equal("abc", StringBuilderCache.GetStringAndRelease(sb));
            StringBuilder again = StringBuilderCache.Acquire(300);
            // The very same instance comes back, so a released builder is reused, not copied.
            Assert.Same(sb, again);
            Assert.Equal(0, again.Length);

            // A builder still held is not handed out again, not even to Debugger's own lines.
            again.Append("held");
            // Debugger.Log on this thread must not take the builder that is still held.
            DebuggerTests.Capture(() => Debugger.Log("line"));
            Assert.Equal("held", again.ToString());
        }

        [Fact]
        public void TooSmallOrOversizedBuildersAreNotHandedOut() {
            StringBuilder small = new StringBuilder(100);
            StringBuilderCache.Release(small);
            StringBuilder larger = StringBuilderCache.Acquire(400);
            // Capacity 100 is below the requested 400, so a new builder is made.
            Assert.NotSame(small, larger);
            Assert.True(larger.Capacity >= 400);

            StringBuilder big = new StringBuilder(1000);
            StringBuilderCache.Release(big);
            // Capacity 1000 is enough for 600, yet the builder is still not reused, so oversized
            // builders are not kept for reuse.
            Assert.NotSame(big, StringBuilderCache.Acquire(600));
        }
    }
}
