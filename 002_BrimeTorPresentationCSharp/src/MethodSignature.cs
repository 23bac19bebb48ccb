/*
 * Acts as a value-equal key pairing a method name with its ordered parameter types.
 * MethodRegistrar uses it in its dictionaries to store and find handlers and to name them in
 * messages.
 */
using BrimeTor.Common.CSharp;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Presentation.CSharp
{
    public class MethodSignature
    {
        private readonly string methodName;

        private readonly IList<DataTypeDefinition> parameterTypes;

        public MethodSignature(string methodName, IList<DataTypeDefinition> parameterTypes)
        {
            this.methodName = methodName;
            // The list is kept by reference, so changing it after the signature is used as a
            // dictionary key changes its hash and equality.
            this.parameterTypes = parameterTypes;
        }

        public string MethodName
        {
            get { return methodName; }
        }

        public IList<DataTypeDefinition> ParameterTypes
        {
            get { return parameterTypes; }
        }

        public override int GetHashCode()
        {

            // The hash is the name's hash XORed with each parameter type's hash. Order is ignored,
            // so M(A,B) and M(B,A) share a hash and only Equals tells them apart. A null name or
            // list throws here.
            int h = methodName.GetHashCode();
            foreach (DataTypeDefinition d in parameterTypes)
            {
                h = h ^ d.GetHashCode();
            }

            return h;

        }

        public override bool Equals(object anotherObject)
        {

            MethodSignature anotherMethodSignature = anotherObject as MethodSignature;
            if (anotherMethodSignature == null)
            {
                return false;
            }

            return Equals(anotherMethodSignature);

        }

        public bool Equals(MethodSignature anotherMethodSignature)
        {

            // Names compare ordinally, and the types must match element by element in the same
            // order.
            if (methodName == anotherMethodSignature.methodName && parameterTypes.SequenceEqual(anotherMethodSignature.parameterTypes))
            {
                return true;
            }

            return false;

        }

        public override string ToString()
        {
            // A name M with types rendering as A and B gives M(A,B).
            return string.Format("{0}({1})", methodName, string.Join(",", parameterTypes));
        }

    }
}
