/*
 * Identifies one node of the test tree by name, index position and element type, and can also
 * carry the package, module, class, method and traits of a Python test. Equals and GetHashCode use
 * only TestElementClassName, IndexOrder and TestElementType, so two instances with the same three
 * values are equal even when their Python details differ. SetOrder changes IndexOrder after
 * construction, which changes both equality and the hash code. An instance must therefore not be
 * renumbered while it is a key in a hash-based collection.
 */
using System.Collections.Generic;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Base.Enums;
using BrimeTor.TestsRunnerUI.OptionsNs;

namespace BrimeTor.TestsRunnerUI.TreeOverview
{
    public class TestElementIdentifier
    {
        public int IndexOrder { get; private set; }
        public TestElementType TestElementType { get;private set; }
        public string TestElementClassName { get; private set; }
        public string TestPackage { get; private set; }
        public string TestModule { get; private set; }
        public string TestClass { get; private set; }
        public string TestMethod { get; private set; }
        public bool TestIsPython { get; private set; }
        public IList<string> TestTraits { get; private set; }

        public TestElementIdentifier(string testName, int indexOrder, TestElementType elementType, bool isPython = false)
        {
            TestElementClassName = testName;
            IndexOrder = indexOrder;
            TestElementType = elementType;
            TestIsPython = isPython;
        }

        /// <summary>
        /// The method name fills both TestElementClassName and TestMethod, so Python entries are
        /// compared by method name, order and type. A non-null traits list switches the shared
        /// ShowTraitsFilter option on, and nothing here switches it back off.
        /// </summary>
        public TestElementIdentifier(int indexOrder, TestElementType elementType, PythonTestInfo pythonTestInfo, bool isPython = false)
        {
            TestElementClassName = pythonTestInfo.MethodName;
            IndexOrder = indexOrder;
            TestElementType = elementType;
            TestPackage = pythonTestInfo.PackageName;
            TestModule = pythonTestInfo.ModuleName;
            TestClass = pythonTestInfo.ClassName;
            TestMethod = pythonTestInfo.MethodName;
            TestIsPython = isPython;
            TestTraits = pythonTestInfo.Traits;
            if (!Options.ShowTraitsFilter &&  TestTraits != null)
            {
                Options.ShowTraitsFilter = true;
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // This is an exact type match, so a subclass instance is never equal to a base
            // instance with the same values.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((TestElementIdentifier)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplication binds tighter than XOR, so this is (name*3967) ^ (index*397) ^
                // type. A null name contributes 0. unchecked lets the products wrap instead of
                // throwing.
                return ((TestElementClassName != null ? TestElementClassName.GetHashCode() : 0) * 3967) ^ this.IndexOrder.GetHashCode() * 397 ^ this.TestElementType.GetHashCode();
            }
        }

        public void SetOrder(int indexOrder)
        {
            IndexOrder = indexOrder;
        }

        protected bool Equals(TestElementIdentifier other)
        {
            // The static string.Equals treats two null names as equal.
            return string.Equals(TestElementClassName, other.TestElementClassName) && Equals(IndexOrder, other.IndexOrder) && Equals(TestElementType, other.TestElementType);
        }
    }
}
