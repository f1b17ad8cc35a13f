using System;
using System.Reflection.Emit;
using System.Reflection;

namespace ImageRecognition2
{
	/// <summary>
	/// Both static fields are built once per T on first use and then shared by every caller.
	/// </summary>
	public static class UnsafeHelper<T>
	{

		// Cache IL method creation.
		private static DynamicMethod method;

		private static unsafe getPtrFunc BuildFunction()
		{
			// Dots in the type name become <> to form the dynamic method's name.
			method = new DynamicMethod("getPtr<" + typeof(T).FullName.Replace(".", "<>") + ">",
									  typeof(void*),
									  new Type[] { typeof(T).MakeByRefType() },
									  typeof(UnsafeHelper).Module);

			var ilGen = method.GetILGenerator();

			// Push the address of the value, converts it to a pointer and return it as a void*
			ilGen.Emit(OpCodes.Ldarg_0);
			// Conv_U turns the managed reference into an unmanaged pointer; the pointer stays
			// valid only while the value cannot move, as with locals or pinned data.
			ilGen.Emit(OpCodes.Conv_U);
			ilGen.Emit(OpCodes.Ret);

			return (getPtrFunc)method.CreateDelegate(typeof(getPtrFunc));

		}

		public unsafe delegate void* getPtrFunc(ref T value);

		/// <summary>
		/// Gets a delegate to a method returning a pointer to a type variable
		/// </summary>
		public static readonly getPtrFunc GetPtr = BuildFunction();

		/// <summary>
		/// Gets the size of type variable in bytes
		/// </summary>
		public static readonly int Size = UnsafeHelper.SizeOf(typeof(T));


	
	}
}
