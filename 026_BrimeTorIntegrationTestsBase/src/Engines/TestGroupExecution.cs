/*
 * Wraps a test group for execution and turns it into a tree of child wrappers. The constructor
 * builds the tree by reflection: it calls the group's definition method, creates each listed type,
 * and wraps it as a single test or as a nested group. Run configures the group with the target IP
 * address first. It then either runs the children or marks them not eligible, and on any exception
 * it marks them all failed. Every entry point draws a fresh order index from the shared
 * TestIndexProvider and brackets its output with group start and end log entries. The group's
 * Status is never stored; it is worked out from the children each time it is read.
 */
namespace BrimeTor.IntegrationTests.Base.Engines
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using BrimeTor.IntegrationTests.Base.Exceptions;
    using BrimeTor.IntegrationTests.Base.Model;
    using BrimeTor.IntegrationTests.Base.Tests;
    using BrimeTor.IntegrationTests.Base.Tools;

    public class TestGroupExecution : ITestElementExecution
    {
        private readonly RunOptions options;
        private readonly string className;
        private readonly List<ITestElementExecution> subItems = new List<ITestElementExecution>();
        /// <summary>
        /// Set again on each Run, Skip, ConsiderNotEligible or ConsiderFailed call, so the start
        /// and end entries of one pass carry the same number.
        /// </summary>
        private int orderIndex;

        public TestGroupExecution(RunOptions options, ITestGroup implementation)
        {
            this.options = options;
            this.Implementation = implementation;
            this.className = this.Implementation.GetType().Name;

            // Takes the first public method carrying TestGroupDefinitionAttribute; First throws if
            // there is none. The method is invoked with no target and no arguments, so it has to
            // be static and parameterless and return a List<Type>, or the invoke or the cast
            // throws.
            var method = this.Implementation.GetType().GetMethods().First(prop => prop.IsDefined(typeof(TestGroupDefinitionAttribute), false));
            var elementTypes = (List<System.Type>)method.Invoke(null, null);
            
            // The order of this list is the run order of the children. Each type needs a public
            // parameterless constructor for Activator.CreateInstance.
            foreach (var type in elementTypes)
            {
                var obj = System.Activator.CreateInstance(type);
                // ITest is checked before ITestGroup, so a type that implements both is wrapped as
                // a single test.
                var testElement = obj as ITest;
                if (testElement != null)
                {
                    var e = new TestExecution(options, testElement);
                    this.subItems.Add(e);
                    continue;
                }

                var testGroup = obj as ITestGroup;
                if (testGroup != null)
                {
                    var g = new TestGroupExecution(options, testGroup);
                    this.subItems.Add(g);
                    continue;
                }

                // A type that implements neither interface stops construction of the whole group,
                // and of any parent group being built around it.
                throw new TestAssemblyProcessingException($"Cannot create execution wrapper for {obj.GetType().Name} object.");
            }
        }

        public bool SkipSilently { get; }

        public ITestGroup Implementation { get; private set; }

        public string Name => this.Implementation.Name;

        public bool IsEligible => this.Implementation.IsEligible;

        /// <summary>
        /// Status precedence is Failed, then Passed, then all Skipped, then all NotEligible, else
        /// Unknown, and it is re-read recursively through nested groups. Examples: Passed, Skipped
        /// and NotEligible children give Passed; one Failed among Passed gives Failed; Skipped
        /// mixed with NotEligible gives Unknown. A group with no children gives Skipped, because
        /// the check becomes 0 == 0.
        /// </summary>
        public TestElementStatus Status
        {
            get
            {
                int items = this.subItems.Count;
                int succeededSubitems = 0;
                int failedSubitems = 0;
                int skippedSubitems = 0;
                int notEligibleSubitems = 0;
                int unknownStatusItems = 0;

                foreach (var element in this.subItems)
                {   
                    switch (element.Status)
                    {
                        case TestElementStatus.Unknown:
                        {
                            unknownStatusItems++;
                            break;
                        }

                        case TestElementStatus.NotEligible:
                        {
                            notEligibleSubitems++;
                            break;
                        }

                        case TestElementStatus.Passed:
                        {
                            succeededSubitems++;
                            break;
                        }

                        case TestElementStatus.Skipped:
                        {
                            skippedSubitems++;
                            break;
                        }

                        case TestElementStatus.Failed:
                        {
                            failedSubitems++;
                            break;
                        }

                        // Any enum value not listed above is counted as Unknown.
                        default:
                        {
                            unknownStatusItems++;
                            break;
                        }
                    }
                }

                if (failedSubitems > 0)
                {
                    return TestElementStatus.Failed;
                }

                if (succeededSubitems > 0)
                {
                    return TestElementStatus.Passed;
                }

                if (skippedSubitems == items)
                {
                    return TestElementStatus.Skipped;
                }

                if (notEligibleSubitems == items)
                {
                    return TestElementStatus.NotEligible;
                }

                return TestElementStatus.Unknown;
            }
        }

        public void Run()
        {
            // The index is taken before the start entry and reused for the end entry below.
            this.orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(this.className, this.Name, this.orderIndex);
            try
            {
                // Configuration happens before IsEligible is read. If it throws, the catch block
                // marks every child failed and no child runs.
                this.Implementation.ConfigureTestGroup(this.options.IpAddress);
                // ForceAllTestsEligible overrides the group's own eligibility, so the children run
                // anyway.
                if (this.IsEligible || this.options.ForceAllTestsEligible)
                {
                    foreach (var element in this.subItems)
                    {
                        element.Run();
                        // Status is read right after each Run. With StopOnFirstError, the children
                        // after a failure are neither run nor marked, and the derived group Status
                        // counts them with whatever status they report.
                        if (element.Status == TestElementStatus.Failed && this.options.StopOnFirstError)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    foreach (var element in this.subItems)
                    {
                        element.ConsiderNotEligible();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception from configuration or from a child's Run reaches this point.
                // ConsiderFailed is then called on every child, including those that had already
                // run.
                IntegrationTestsLoggingHelper.LogError("An error has occurred when running " + this.Name + ".", ex);
                foreach (var element in this.subItems)
                {
                    element.ConsiderFailed();
                }
            }

            // Written after the try and catch, so the end entry and the derived status appear
            // whether or not an exception occurred.
            IntegrationTestsLoggingHelper.WriteGroupEnd(this.className, this.Name, this.orderIndex, this.Status.ToString());
        }

        /// <summary>
        /// Passes an outside skip down the tree without calling ConfigureTestGroup. Nested groups
        /// write their own start and end entries.
        /// </summary>
        public void Skip()
        {
            this.orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(this.className, this.Name, this.orderIndex);
            IntegrationTestsLoggingHelper.LogNotification("Test has been decided to be skipped from the outside.");
            foreach (var element in this.subItems)
            {
                element.Skip();
            }

            IntegrationTestsLoggingHelper.WriteGroupEnd(this.className, this.Name, this.orderIndex, this.Status.ToString());
        }

        /// <summary>
        /// Run also calls this on children when the group is not eligible. A nested group therefore
        /// logs its own bracket and passes the call on to its children.
        /// </summary>
        public void ConsiderNotEligible()
        {
            this.orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(this.className, this.Name, this.orderIndex);
            IntegrationTestsLoggingHelper.LogNotification("Test group has been marked as not eligible from the outside.");
            foreach (var element in this.subItems)
            {
                element.ConsiderNotEligible();
            }

            IntegrationTestsLoggingHelper.WriteGroupEnd(
                this.className,
                this.Name,
                this.orderIndex,
                this.Status.ToString());
        }

        /// <summary>
        /// A parent group's catch block calls this, so one exception marks the whole subtree
        /// failed.
        /// </summary>
        public void ConsiderFailed()
        {
            this.orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(this.className, this.Name, this.orderIndex);
            IntegrationTestsLoggingHelper.LogNotification("Test group has been marked as failed from the outside.");
            foreach (var element in this.subItems)
            {
                element.ConsiderFailed();
            }

            IntegrationTestsLoggingHelper.WriteGroupEnd(
                this.className,
                this.Name,
                this.orderIndex,
                this.Status.ToString());
        }
    }
}
