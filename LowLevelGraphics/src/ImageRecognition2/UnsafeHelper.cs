/*
 * Copies raw bytes between structs, pointers and byte arrays through the kernel32 RtlMoveMemory
 * export. UnsafeHelper<T> supplies each struct's address and byte size. StructureToPtr copies out
 * of a struct and PtrToStructure copies into one. SizeOf works out a size from an explicit
 * StructLayout size, a primitive type, or an emitted sizeof instruction.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Reflection;

namespace ImageRecognition2
{ 
	public static class UnsafeHelper
	{
		#region MoveMemory
		/// <summary>
		/// All three overloads bind the same export; the byte[] forms let the marshaller pass the
		/// array directly, without a fixed block.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = false)]
		public static unsafe extern void MoveMemory(void* dest, void* src, int size);

		[DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = false)]
		public static unsafe extern void MoveMemory(byte[] dest, void* src, int size);

		[DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = false)]
		public static unsafe extern void MoveMemory(void* dest, byte[] src, int size);
		#endregion



		#region GetPtr --> get the pointer to a variable content
		public static unsafe void* GetPtr<T>(ref T arg) where T:struct
		{
			// Because T is taken by ref, the address returned is that of the caller's own
			// variable.
			return UnsafeHelper<T>.GetPtr(ref arg);
		}
		#endregion

		#region StructureToPtr
		public static unsafe void StructureToPtr<T>(ref T source, void* dest) where T : struct
		{
			// Copies exactly UnsafeHelper<T>.Size bytes, so dest must point to at least that many
			// writable bytes.
			MoveMemory(dest, UnsafeHelper<T>.GetPtr(ref source), UnsafeHelper<T>.Size);
		}

		public static unsafe void StructureToPtr<T>(ref T source, byte[] dest) where T : struct
		{
			MoveMemory(dest, UnsafeHelper<T>.GetPtr(ref source), UnsafeHelper<T>.Size);

		}

		public static unsafe void StructureToPtr<T>(ref T source, byte[] dest, int destOffset) where T : struct
		{
			// Taking &dest[0] pins the array, so an empty array throws before anything is copied.
			// destOffset plus Size must stay within the array, because the offset is added to the
			// raw pointer.
			fixed (byte* pDest = &dest[0])
				MoveMemory(pDest + destOffset, UnsafeHelper<T>.GetPtr(ref source), UnsafeHelper<T>.Size);
		}
		#endregion

		#region PtrToStructure
		public static unsafe void PtrToStructure<T>(void* source, ref T dest) where T : struct
		{
			MoveMemory(UnsafeHelper<T>.GetPtr(ref dest), source, UnsafeHelper<T>.Size);
		}

		public static unsafe void PtrToStructure<T>(byte[] source, ref T dest) where T : struct
		{
			MoveMemory(UnsafeHelper<T>.GetPtr(ref dest), source, UnsafeHelper<T>.Size);

		}

		public static unsafe void PtrToStructure<T>(byte[] source, int sourceOffset, ref T dest) where T : struct
		{
			// Same pinning as above: the array must be non-empty, and sourceOffset plus Size must
			// lie inside it.
			fixed (byte* pSource = &source[0])
				MoveMemory(UnsafeHelper<T>.GetPtr(ref dest), pSource + sourceOffset, UnsafeHelper<T>.Size);
		}
		#endregion

		#region SizeOf
		/// <summary>
		/// The value is computed once per T and cached in UnsafeHelper&lt;T&gt;.Size.
		/// </summary>
		public static int SizeOf<T>()
		{
			return UnsafeHelper<T>.Size;
		}

		public static int SizeOf(Type type)
		{
			// Get size from StructLayout attribute if any
			var attributes = type.GetCustomAttributes(typeof(StructLayoutAttribute), false);
			// An explicit StructLayout Size takes precedence, so
			// [StructLayout(LayoutKind.Sequential, Size = 16)] gives 16; a Size of 0 falls through
			// to the checks below.
			if (attributes.Length > 0)
			{
				var marshalAs = (StructLayoutAttribute)attributes[0];
				if (marshalAs.Size > 0)
					return marshalAs.Size;
			}

			// Only the primitives listed here are sized; another primitive such as UIntPtr drops
			// through to the NotSupportedException.
			if (type.IsPrimitive)
			{
				if (type == typeof(IntPtr))
					return IntPtr.Size;
				if (type == typeof(double) || type == typeof(long) || type == typeof(ulong))
					return 8;
				if (type == typeof(float) || type == typeof(int) || type == typeof(uint))
					return 4;
				if (type == typeof(char) || type == typeof(short) || type == typeof(ushort))
					return 2;
				if (type == typeof(bool) || type == typeof(sbyte) || type == typeof(byte))
					return 1;
			}
			else
			{

				// Unsafe pointers have machine word length
				if (type.IsPointer)
				{
					return IntPtr.Size;
				}

				// Size of value types (structs) as laid out in memory, padding included
				if (type.IsValueType)
				{
					// Emits a tiny method whose body is the IL sizeof instruction, which gives the
					// type's managed size including padding; Invoke returns that size boxed, hence
					// the cast.
					var method = new DynamicMethod("SizeOf", typeof(int), Type.EmptyTypes, type.Module);
					var il = method.GetILGenerator();
					il.Emit(OpCodes.Sizeof, type);
					il.Emit(OpCodes.Ret);

					return (int)method.Invoke(null, null);

				}
			}
			// Reached by reference types that are neither pointers nor value types, and by
			// unlisted primitives.
			throw new NotSupportedException(type.FullName);
		}
		#endregion
	}
}
