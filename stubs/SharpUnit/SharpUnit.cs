// Stand-in for SharpUnit, the unit-test library the first commit's tests are written for:
// TestCase, [Test] and Assert, each assertion throwing on failure.
using System;

namespace SharpUnit
{
    [AttributeUsage(AttributeTargets.Method)]
    public class TestAttribute : Attribute
    {
    }

    public class TestCase
    {
        public virtual void SetUp() { }
        public virtual void TearDown() { }
    }

    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message) { }
    }

    public static class Assert
    {
        static void Fail(string what) { throw new AssertionException(what); }

        public static void AreEqual(int expected, int actual) { if (expected != actual) Fail("expected " + expected + ", was " + actual); }
        public static void AreEqual(float expected, float actual) { if (expected != actual) Fail("expected " + expected + ", was " + actual); }
        public static void AreEqual(object expected, object actual) { if (!Equals(expected, actual)) Fail("expected " + expected + ", was " + actual); }
        public static void True(bool condition) { if (!condition) Fail("expected true"); }
        public static void False(bool condition) { if (condition) Fail("expected false"); }
        public static void Null(object value) { if (value != null) Fail("expected null, was " + value); }
    }
}
