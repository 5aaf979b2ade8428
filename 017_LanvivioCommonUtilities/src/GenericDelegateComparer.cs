/*
 * Adapts comparison delegates to IComparer<T> for sorting APIs: each class stores its delegate at
 * construction and forwards every Compare call to it.
 */
namespace Lanvivio.Common.Utilities
{
    using System.Collections.Generic;

    public class GenericDelegateComparer<T> : IComparer<T>
    {
        private DelegateComparer<T> comparer;

        public GenericDelegateComparer(DelegateComparer<T> comparer)
        {
            // A null delegate is accepted here but fails on the first Compare call.
            this.comparer = comparer;
        }

        public int Compare(T x, T y)
        {
            return comparer.Invoke(x, y);
        }
    }

    public class GenericOpenParameterComparer<T> : IComparer<T>
    {
        private DelegateOpenCompare<T> compareDelegate;

        public GenericOpenParameterComparer(DelegateOpenCompare<T> compareDelegate)
        {
            this.compareDelegate = compareDelegate;
        }

        public int Compare(T oObject, object valueToCompare)
        {
            return compareDelegate.Invoke(oObject, valueToCompare);
        }

        public int Compare(T x, T y)
        {
            // The cast to object picks the (T, object) overload, so this call does not recurse
            // into itself.
            return this.Compare(x, (object)y);
        }
    }
}
