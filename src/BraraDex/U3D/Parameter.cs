/*
 * Holds two values of any types. They can be set in the constructor or through the properties, and
 * the parameterless constructor leaves both at their default values.
 */
namespace BraraDex.U3D
{
    internal class Parameter<T1, T2>
    {
        T1 arg1;
        T2 arg2;

        public Parameter()
        {
        }

        public Parameter(T1 t1, T2 t2)
        {
            this.arg1 = t1;
            this.arg2 = t2;
        }

        public T1 Arg1
        {
            get { return arg1; }
            set { arg1 = value; }
        }

        public T2 Arg2
        {
            get { return arg2; }
            set { arg2 = value; }
        }
    }
}
