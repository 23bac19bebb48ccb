/*
 * Groups eight Python suite wrappers under the name CoreTests. The static method marked with the
 * group-definition attribute returns their types, and each type names one Python unittest class to
 * run.
 */
using System;
using System.Collections.Generic;

using BrimeTor.IntegrationTests.Base.Tests;

namespace BrimeTor.IntegrationTests.Python.TestGroups
{
    using Tests = BrimeTor.UnitTests.Python.Tests;

    public class CoreTests : TestGroupBase
    {
        public override string Name { get { return "CoreTests"; } }

        [TestGroupDefinitionAttribute]
        public static List<Type> GroupDefinition()
        {
            // A new list is built on every call, so a caller can change it without affecting later
            // calls.
            var types = new List<Type>();

            types.Add(typeof(Tests.FrameBlockTest));
            types.Add(typeof(Tests.ClientFrameSocketBlockTest));
            types.Add(typeof(Tests.ClientEndpointBlockTest));
            types.Add(typeof(Tests.SerializerBlockTest));
            types.Add(typeof(Tests.DeserializerBlockTest));
            types.Add(typeof(Tests.StructureFactoryBlockTest));
            types.Add(typeof(Tests.DynamicObjectHandleFactoryBlockTest));
            types.Add(typeof(Tests.StructureBaseBlockTest));

            return types;
        }
    }
}
