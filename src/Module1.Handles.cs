/*
 * Keeps managed objects reachable from native-layout structs. Each handle struct stores a GCHandle
 * value in its first eight bytes: AllocGcHandle or AllocNullHandle writes it, the Get and Peek
 * methods read it, the Set methods and CopyEnumerator retarget it, CopyGcHandle duplicates it into
 * a new handle, and FreeGcHandle releases it and zeroes the slot. A slot must hold a live handle
 * before any Get, Set or Copy call reads it. The Type and Method predicates cast a cli_system_
 * pointer to its handle form, read the stored reflection object and report one of its properties
 * as a bool. The rest are two reflection binders, casts, pass-throughs, flag-driven destructors
 * and construction helpers that forward to other methods.
 */
using std;

internal partial class Module1
{
    /// <summary>
    /// Subscribes a public instance method of receiver, named by callback, to the event named
    /// eventName on sender's runtime type. If no event has that name, GetEvent returns null and
    /// reading EventHandlerType throws. If no matching method exists, CreateDelegate gets a null
    /// method and throws. In both cases nothing is subscribed.
    /// </summary>
    internal static void connectNetEventExec(object sender, string eventName, netScriptDelegateEventTarget receiver, string callback)
    {
        System.Reflection.EventInfo @event = sender.GetType().GetEvent(eventName);
        System.Delegate dele;
        System.Reflection.MethodInfo method = receiver.GetType().GetMethod(callback, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        // The delegate takes the event's own handler type and is bound to receiver, so the
        // callback runs as an instance call on that receiver. Its signature must fit that handler
        // type, or CreateDelegate throws.
        dele = System.Delegate.CreateDelegate(@event.EventHandlerType, receiver, method);
        // setup is given the sender, the event and the same delegate instance before
        // AddEventHandler attaches it, so the receiver holds the exact delegate that is in the
        // event's invocation list.
        receiver.setup(sender, @event, dele);
        @event.AddEventHandler(sender, dele);
    }
    /// <summary>
    /// Assigns a delegate bound to a public method of receiver to the property named eventName on
    /// sender. The property type must be a generic delegate type whose last generic argument is not
    /// a parameter of the callback.
    /// </summary>
    internal static void connectNetDelegateExec(object sender, string eventName, netScriptDelegateFunctionTarget receiver, string callback)
    {
        System.Type[] types = null; System.Delegate dele; System.Type type;
        System.Reflection.PropertyInfo pro = sender.GetType().GetProperty(eventName);
        type = pro.PropertyType;
        // A non-generic property type gives an empty array here, and the resize below to length -1
        // throws ArgumentOutOfRangeException.
        types = type.GetGenericArguments();
        // Drops the last generic argument so only parameter types remain. For a property of type
        // Func<int, string, bool> the arguments are [int, string, bool], and after the resize the
        // lookup below searches for callback(int, string).
        System.Array.Resize<System.Type>(ref types, types.Length - 1);
        // GetMethod with a type array matches public methods whose parameter types are exactly
        // these. The return type is not checked here, but CreateDelegate below throws if it does
        // not fit the property's delegate type.
        System.Reflection.MethodInfo method = receiver.GetType().GetMethod(callback, types);
        dele = System.Delegate.CreateDelegate(type, receiver, method);
        // setup runs before the property is set, and it receives the same delegate instance that
        // is stored.
        receiver.setup(sender, dele);
        // SetValue replaces whatever delegate the property held before. It does not combine with
        // it.
        pro.SetValue(sender, dele, null);
    }
    internal static unsafe void ReleaseAeb(std.aeb* e)
    {
        DestroyHandle((std.aen*)e);
    }
    /// <summary>
    /// Reinterprets the pointer as aed* so that the aed overload of FreeGcHandle frees the handle
    /// stored in its first eight bytes and zeroes them.
    /// </summary>
    internal static unsafe void ReleaseAee(aee* e)
    {
        FreeGcHandle((aed*)e);
    }
    /// <summary>
    /// When marshalled, MarshalAs U1 returns the bool as a single byte, 0 or 1, and every predicate
    /// below uses the same return attribute. This one reads the type through GetRuntimeTypeTarget,
    /// whose body matches GetRuntimeType.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsAbstract(cli_system_type* e)
    {
        return GetRuntimeTypeTarget((TypeHandle*)e).IsAbstract;
    }
    internal static unsafe void ReleaseAssembly(cli_system_reflection_assembly* e)
    {
        FreeAssemblySlot((AssemblySlot*)e);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsGeneric(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsGenericType;
    }
    internal static unsafe void ReleaseType(cli_system_type* e)
    {
        FreeTypeSlot((TypeSlot*)e);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsArray(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsArray;
    }
    /// <summary>
    /// IsNotPublic is true only for a top-level type that is not public. A nested type gives false
    /// here whatever its accessibility.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsNotPublic(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsNotPublic;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsByRef(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsByRef;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsPointer(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsPointer;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsNestedPrivate(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsNestedPrivate;
    }
    /// <summary>
    /// Negating IsPublic gives a different answer from TypeIsNotPublic for nested types. IsPublic
    /// is false for every nested type, so a nested public class returns true here and false from
    /// TypeIsNotPublic.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsNonPublic(cli_system_type* e)
    {
        return !GetRuntimeType((TypeHandle*)e).IsPublic;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsNested(cli_system_type* e)
    {
        return GetRuntimeTypeTarget((TypeHandle*)e).IsNested;
    }
    /// <summary>
    /// IsVisible is false when any enclosing type is not public, even if the type itself is
    /// declared public.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsVisible(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsVisible;
    }
    /// <summary>
    /// Unlike TypeIsVisible, this looks only at the type's own declaration. A public class nested
    /// inside a private class still returns true, because IsNestedPublic is true for it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsPublicOrNestedPublic(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsPublic || GetRuntimeType((TypeHandle*)e).IsNestedPublic;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsSpecialName(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsSpecialName;
    }
    /// <summary>
    /// True when either the RTSpecialName or the HasSecurity bit is set in the type's attributes. A
    /// type with only SpecialName, which TypeIsSpecialName checks, gives false here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsSpecialOrSecured(cli_system_type* e)
    {
        return (GetRuntimeType((TypeHandle*)e).Attributes & (System.Reflection.TypeAttributes.RTSpecialName | System.Reflection.TypeAttributes.HasSecurity)) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TypeIsEnum(cli_system_type* e)
    {
        return GetRuntimeType((TypeHandle*)e).IsEnum;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MethodIsStatic(cli_system_reflection_methodbase* e)
    {
        return GetMethodBase((MethodBaseHandle*)e).IsStatic;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MethodIsPrivate(cli_system_reflection_methodbase* e)
    {
        return GetMethodBase((MethodBaseHandle*)e).IsPrivate;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MethodIsPublic(cli_system_reflection_methodbase* e)
    {
        return GetMethodBase((MethodBaseHandle*)e).IsPublic;
    }
    /// <summary>
    /// Compares the MemberType reported by the stored object. The object is read through
    /// GetMethodInfo, so the handle's target must be a MethodInfo or the cast throws.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPropertyMember(cli_system_reflection_methodinfo* e)
    {
        return GetMethodInfo((MethodInfoHandle*)e).MemberType == System.Reflection.MemberTypes.Property;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsMethodMember(cli_system_reflection_methodinfo* e)
    {
        return GetMethodInfo((MethodInfoHandle*)e).MemberType == System.Reflection.MemberTypes.Method;
    }
    /// <summary>
    /// Reads the first eight bytes as a handle value, frees that GCHandle and writes 0 back so the
    /// slot no longer refers to the freed handle. Every FreeGcHandle overload in this file follows
    /// the same steps. A second call on the same slot converts a zero value, which GCHandle rejects
    /// with an exception.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(MemberTypesHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Alloc creates a normal, strong handle, so t stays alive until FreeGcHandle runs. The handle
    /// value is written over the slot's previous contents without freeing them, so any earlier
    /// handle there must be freed first. MemberTypes is an enum and is boxed when passed to Alloc,
    /// so the handle holds a boxed copy.
    /// </summary>
    internal static unsafe MemberTypesHandle* AllocGcHandle(MemberTypesHandle* e, System.Reflection.MemberTypes t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGcHandle(ParameterInfoArrayHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// The handle refers to the array object itself, not a copy. Changes to its elements are seen
    /// by every holder of that array.
    /// </summary>
    internal static unsafe ParameterInfoArrayHandle* AllocGcHandle(ParameterInfoArrayHandle* e, System.Reflection.ParameterInfo[] t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(TypeArrayHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    internal static unsafe TypeArrayHandle* AllocGcHandle(TypeArrayHandle* e, System.Type[] t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// ParameterModifier is a struct, so the cast unboxes a copy, and later changes to the returned
    /// value do not reach the handle. If the handle was made by AllocNullHandle and never set,
    /// unboxing null throws NullReferenceException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.ParameterModifier GetParameterModifier(ParameterModifierHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.ParameterModifier)gch.Target;
    }
    /// <summary>
    /// gch is a local copy of the GCHandle struct, but setting Target updates the handle's table
    /// entry, so the value already stored in the slot needs no rewrite. Each call boxes t again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ParameterModifierHandle* SetParameterModifier(ParameterModifierHandle* e, System.Reflection.ParameterModifier t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Target = t;
        return e;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGcHandle(ParameterModifierHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Creates a live handle with a null target, so that SetParameterModifier can later fill it
    /// without a new allocation. GetParameterModifier on it before that point throws.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ParameterModifierHandle* AllocNullHandle(ParameterModifierHandle* e)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGcHandle(adm* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Gives e a new, independent handle to the object that r's handle targets, so e and r can each
    /// be freed once on their own. For a boxed value both handles refer to the same box, not to two
    /// copies. Whatever e held before is overwritten without being freed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe adm* CopyGcHandle(adm* e, adm* r)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)r);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        System.IntPtr hp = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(gch.Target));
        *((long*)e) = (long)hp.ToPointer();
        return e;
    }
    /// <summary>
    /// t arrives already boxed as System.ValueType, so the handle keeps that box alive until
    /// FreeGcHandle runs.
    /// </summary>
    internal static unsafe adm* AllocGcHandle(adm* e, System.ValueType t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Forwards to EmplaceBack. The vector stores the handle struct itself, not a new GCHandle.
    /// </summary>
    internal static unsafe void PushBack(std.TypeHandleVector* e, TypeHandle* _Val)
    {
        EmplaceBack(e, _Val);
    }
    /// <summary>
    /// Returns the stored string without freeing the handle, so FreeGcHandle is still needed once
    /// the slot is done with.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetString(StringHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (string)gch.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGcHandle(StringHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    internal static unsafe StringHandle* AllocGcHandle(StringHandle* e, string t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Reads the vector's first eight bytes as the base address of 8-byte elements and returns the
    /// address of element _Pos. For _Pos 3 the result is base + 24. No bounds check is made here,
    /// so _Pos must be below the element count.
    /// </summary>
    internal static unsafe StringHandle* ElementPointer8(std.StringHandleVector* e, ulong _Pos)
    {
        return (StringHandle*)(*((long*)e) + (long)(_Pos * 8));
    }
    internal static unsafe void PushBack(std.StringHandleVector* e, StringHandle* _Val)
    {
        EmplaceBack(e, _Val);
    }
    /// <summary>
    /// Forwards the vector to FreeHandleVector, the same routine DestroyIm uses.
    /// </summary>
    internal static unsafe void ResetBuffer(std.StringHandleVector* e)
    {
        FreeHandleVector(e);
    }
    /// <summary>
    /// Hands back the target as IEnumerable. A target of another type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.IEnumerable GetEnumerable(EnumerableHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Collections.IEnumerable)gch.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGcHandle(EnumerableHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Same as the adm overload: e gets its own new handle to r's enumerable, and the two handles
    /// must each be freed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe EnumerableHandle* CopyGcHandle(EnumerableHandle* e, EnumerableHandle* r)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)r);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        System.IntPtr hp = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(gch.Target));
        *((long*)e) = (long)hp.ToPointer();
        return e;
    }
    internal static unsafe EnumerableHandle* AllocGcHandle(EnumerableHandle* e, System.Collections.IEnumerable t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe object[] GetObjectArray(ObjectArrayHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (object[])gch.Target;
    }
    /// <summary>
    /// Its body matches GetObjectArray, and both return the same array object without taking a
    /// copy.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe object[] GetObjectArrayHandle(ObjectArrayHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (object[])gch.Target;
    }
    /// <summary>
    /// Retargets the handle already in the slot. The slot must already hold a live handle, for
    /// example one from AllocNullHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ObjectArrayHandle* SetObjectArray(ObjectArrayHandle* e, object[] t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Target = t;
        return e;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(ObjectArrayHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Both handles afterwards refer to one array, so element changes made through either are seen
    /// through the other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ObjectArrayHandle* CopyGcHandle(ObjectArrayHandle* e, ObjectArrayHandle* r)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)r);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        System.IntPtr hp = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(gch.Target));
        *((long*)e) = (long)hp.ToPointer();
        return e;
    }
    internal static unsafe ObjectArrayHandle* AllocGcHandle(ObjectArrayHandle* e, object[] t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Creates a handle with a null target that SetObjectArray can fill later. GetObjectArray on it
    /// returns null until then.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ObjectArrayHandle* AllocNullHandle(ObjectArrayHandle* e)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.IEnumerator GetEnumerator(EnumeratorHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Collections.IEnumerator)gch.Target;
    }
    /// <summary>
    /// Unlike CopyGcHandle, this reuses e's existing handle and points it at r's enumerator, so e
    /// must already hold a live handle. Both slots then share one enumerator object, and calling
    /// MoveNext through either one moves both.
    /// </summary>
    internal static unsafe EnumeratorHandle* CopyEnumerator(EnumeratorHandle* e, EnumeratorHandle* r)
    {
        System.Collections.IEnumerator t = PeekEnumerator(r);
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Target = t;
        return e;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(EnumeratorHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Stores the enumerator reference. It is not reset or copied, so its current position is kept.
    /// </summary>
    internal static unsafe EnumeratorHandle* AllocGcHandle(EnumeratorHandle* e, System.Collections.IEnumerator t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Allocates a handle with a null target, which fits CopyEnumerator because that method needs a
    /// live handle in e to retarget.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe EnumeratorHandle* AllocNullHandle(EnumeratorHandle* e)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Returns the binder stored in the handle without freeing it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Dynamic.InvokeMemberBinder GetInvokeBinder(InvokeBinderHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Dynamic.InvokeMemberBinder)gch.Target;
    }
    internal static unsafe InvokeBinderHandle* AllocGcHandle(InvokeBinderHandle* e, System.Dynamic.InvokeMemberBinder t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// The cast throws InvalidCastException if the handle's target is not a MethodInfo. A null
    /// target gives null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.MethodInfo GetMethodInfo(MethodInfoHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.MethodInfo)gch.Target;
    }
    /// <summary>
    /// Its body matches GetMethodInfo.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.MethodInfo GetMethodInfoTarget(MethodInfoHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.MethodInfo)gch.Target;
    }
    internal static unsafe MethodInfoHandle* AllocGcHandle(MethodInfoHandle* e, System.Reflection.MethodInfo t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// The method predicates above read through this, so their handles must target a MethodBase.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.MethodBase GetMethodBase(MethodBaseHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.MethodBase)gch.Target;
    }
    internal static unsafe MethodBaseHandle* AllocGcHandle(MethodBaseHandle* e, System.Reflection.MethodBase t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Only a reader is given for ParameterInfo handles here. ParameterInfo arrays use the
    /// ParameterInfoArrayHandle overloads above.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.ParameterInfo GetParameterInfo(ParameterInfoHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.ParameterInfo)gch.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.FieldInfo GetFieldInfo(FieldInfoHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.FieldInfo)gch.Target;
    }
    internal static unsafe FieldInfoHandle* AllocGcHandle(FieldInfoHandle* e, System.Reflection.FieldInfo t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.PropertyInfo GetPropertyInfo(PropertyInfoHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.PropertyInfo)gch.Target;
    }
    internal static unsafe PropertyInfoHandle* AllocGcHandle(PropertyInfoHandle* e, System.Reflection.PropertyInfo t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Every Type predicate except TypeIsAbstract and TypeIsNested reads the type through this
    /// method.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Type GetRuntimeType(TypeHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Type)gch.Target;
    }
    /// <summary>
    /// Its body matches GetRuntimeType, and the TypeIsAbstract and TypeIsNested predicates read
    /// through it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Type GetRuntimeTypeTarget(TypeHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Type)gch.Target;
    }
    /// <summary>
    /// Each call creates a new strong handle to t. Storing the same Type in two slots gives two
    /// handles that must each be freed.
    /// </summary>
    internal static unsafe TypeHandle* AllocGcHandle(TypeHandle* e, System.Type t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Also reached through ReleaseAee, which casts its pointer to aed* before calling this.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(aed* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Free();
        *((long*)e) = 0;
    }
    /// <summary>
    /// Same steps as the adm overload: e gets a fresh handle to r's target, and the previous
    /// contents of e are overwritten.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe aed* CopyGcHandle(aed* e, aed* r)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)r);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        System.IntPtr hp = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(gch.Target));
        *((long*)e) = (long)hp.ToPointer();
        return e;
    }
    internal static unsafe aed* AllocGcHandle(aed* e, System.ValueType t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Reflection.Assembly GetAssembly(AssemblyHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Reflection.Assembly)gch.Target;
    }
    internal static unsafe AssemblyHandle* AllocGcHandle(AssemblyHandle* e, System.Reflection.Assembly t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Returns the target without freeing the handle. PeekTargetObject has the same body.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe object GetTargetObject(ObjectHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return gch.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe object PeekTargetObject(ObjectHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return gch.Target;
    }
    /// <summary>
    /// Changes what the existing handle refers to, so the slot value is left unchanged and needs no
    /// new allocation.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ObjectHandle* SetTarget(ObjectHandle* e, object t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        gch.Target = t;
        return e;
    }
    internal static unsafe ObjectHandle* AllocGcHandle(ObjectHandle* e, object t)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Allocates a handle whose target is null, for later use with SetTarget. GetTargetObject
    /// returns null until then.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ObjectHandle* AllocNullHandle(ObjectHandle* e)
    {
        System.IntPtr gch = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *((long*)e) = (long)gch.ToPointer();
        return e;
    }
    /// <summary>
    /// Forwards to FreeHandleVector, the same routine ResetBuffer uses on StringHandleVector.
    /// </summary>
    internal static unsafe void DestroyIm(std.im* e)
    {
        FreeHandleVector(e);
    }
    /// <summary>
    /// Reads the vector's first eight bytes as the base address of 32-byte elements. For _Pos 2 the
    /// result is base + 64. No bounds check is made.
    /// </summary>
    internal static unsafe scriptRuntimeObjectC* ElementPointer32(std.RuntimeObjectVector* e, ulong _Pos)
    {
        return (scriptRuntimeObjectC*)(*((long*)e) + (long)(_Pos * 32));
    }
    /// <summary>
    /// Returns early on self-assignment, because FreeWideString runs on the destination before
    /// CopyConstructWideString copies from the source. Without the check, the source would be
    /// cleared before it is read.
    /// </summary>
    internal static unsafe std.wstring* AssignFrom(std.wstring* e, std.wstring* _Right)
    {
        if (e == _Right)
            return e;
        FreeWideString(e);
        CopyConstructWideString(e, _Right);
        return e;
    }
    internal static unsafe std.WideCharAllocator* PassThrough(std.WideCharAllocator* e)
    {
        return e;
    }
    /// <summary>
    /// Reinterprets e as std.aez and builds the pair in place from first and second. The same
    /// pointer is returned so calls can chain.
    /// </summary>
    internal static unsafe std.AemHandle* ConstructWithArgs(std.AemHandle* e, std.PointerSlot* first, std.StringVectorValue* second)
    {
        ConstructPair((std.aez*)e, first, second);
        return e;
    }
    /// <summary>
    /// AeoHandle goes through the std.afc layout, like the std.aep overload below.
    /// </summary>
    internal static unsafe std.AeoHandle* ConstructWithArgs(std.AeoHandle* e, std.AexSlot* first, std.QStringVectorValue* second)
    {
        ConstructPair((std.afc*)e, first, second);
        return e;
    }
    /// <summary>
    /// Always runs DestroyObjectDoc. Bit 1 of flags also releases the memory, and bit 4 chooses the
    /// sized delete with 24 bytes over the plain one. Flags 0 runs DestroyObjectDoc only and keeps
    /// the memory.
    /// </summary>
    internal static unsafe void* DestroyWithFlags(scriptObjectDocumentationS* e, uint flags)
    {
        DestroyObjectDoc(e);
        if ((flags & 1u) != 0)
        {
            if ((flags & 4u) == 0)
                delete(e);
            else
                delete(e, 24);
        }
        // e is returned even after delete has run when bit 1 is set, so a caller must not
        // dereference the result in that case.
        return e;
    }
    /// <summary>
    /// Nothing is released, so calling this leaves the value untouched.
    /// </summary>
    internal static unsafe void DisposeNoOp(std.OtValue* e)
    {
    }
    internal static unsafe void DisposeNoOp(std.OuValue* e)
    {
    }
    internal static unsafe std.aep* ConstructWithArgs(std.aep* e, std.AexSlot* first, std.QStringVectorValue* second)
    {
        ConstructPair((std.afc*)e, first, second);
        return e;
    }
    internal static unsafe void DisposeNoOp(std.OvValue* e)
    {
    }
    internal static unsafe void DisposeNoOp(std.OyValue* e)
    {
    }
    internal static unsafe std.QStringValue* PassThrough(std.QStringValue* _Val)
    {
        return _Val;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.IEnumerator PeekEnumerator(EnumeratorHandle* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Collections.IEnumerator)gch.Target;
    }
    /// <summary>
    /// memmove copies _Count * 2 bytes because each ushort is two bytes. For _Count 5 it moves 10
    /// bytes. memmove allows the source and destination ranges to overlap.
    /// </summary>
    internal static unsafe ushort* CopyChars(ushort* _First1, ushort* _First2, ulong _Count)
    {
        memmove(_First1, _First2, _Count * 2);
        return _First1;
    }
    /// <summary>
    /// Nothing is copied from other. The result is e, unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.WideCharAllocator* PassThroughAssign(std.WideCharAllocator* e, std.WideCharAllocator* other)
    {
        return e;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.CharAllocator* PassThroughAssign(std.CharAllocator* e, std.CharAllocator* other)
    {
        return e;
    }
    /// <summary>
    /// A plain cast of the same address, so the StringAllocator is read at offset 0 of the holder.
    /// </summary>
    internal static unsafe StringAllocator* AsStringAllocatorFromHolder(std.StringAllocatorHolder* e)
    {
        return (StringAllocator*)e;
    }
    internal static unsafe QStringAllocator* AsQStringAllocatorFromHolder(std.QStringHolder* e)
    {
        return (QStringAllocator*)e;
    }
    /// <summary>
    /// Reinterprets the vector's address as an ObjectAllocator with no offset.
    /// </summary>
    internal static unsafe std.ObjectAllocator* AsObjectAllocatorFromVector(std.StringHandleVector* e)
    {
        return (std.ObjectAllocator*)e;
    }
    /// <summary>
    /// AsScriptAllocatorFromTa below does the same zero-offset cast for std.ta.
    /// </summary>
    internal static unsafe ScriptAllocatorBase* AsScriptAllocatorFromIm(std.im* e)
    {
        return (ScriptAllocatorBase*)e;
    }
    internal static unsafe std.ObjectAllocator* AsObjectAllocatorFromHolder(std.ObjectHolder* e)
    {
        return (std.ObjectAllocator*)e;
    }
    internal static unsafe ScriptAllocatorBase* AsScriptAllocatorFromTa(std.ta* e)
    {
        return (ScriptAllocatorBase*)e;
    }
    internal static unsafe std.wstring* PassThrough(std.wstring* _Arg)
    {
        return _Arg;
    }
    internal static unsafe TypeHandle* PassThrough(TypeHandle* _Arg)
    {
        return _Arg;
    }
    internal static unsafe StringHandle* PassThrough(StringHandle* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.wstring* PassThrough2(std.wstring* _Val)
    {
        return _Val;
    }
    internal static unsafe void NoOpAssign(std.WideCharAllocator* _Left, std.WideCharAllocator* _Right)
    {
    }
    /// <summary>
    /// Returns the length unchanged.
    /// </summary>
    internal static ulong PassThrough(ulong _Len)
    {
        return _Len;
    }
    internal static unsafe std.StringVectorValue* PassThrough(std.StringVectorValue* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// The order is ConstructAllocator on the string allocator part, then ConstructEmptyVector on
    /// the vector part, the same as in the zero-argument overload.
    /// </summary>
    internal static unsafe std.AfbHolder* ConstructVariadic(std.AfbHolder* e, std._One_then_variadic_args_t tag, zalrorio.ScriptObjectRef* _Val1, std._Zero_then_variadic_args_t* r)
    {
        ConstructAllocator((StringAllocator*)e);
        ConstructEmptyVector((std.StringVectorValue*)e);
        return e;
    }
    internal static unsafe std.QStringVectorValue* PassThrough(std.QStringVectorValue* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// The order is ConstructAllocator, then ConstructEmptyVector, the same as in the zero-argument
    /// QStringHolder overload.
    /// </summary>
    internal static unsafe std.AfbHolderAlt* ConstructVariadic(std.AfbHolderAlt* e, std._One_then_variadic_args_t tag, zalrorio.ScriptObjectRef* _Val1, std._Zero_then_variadic_args_t* r)
    {
        ConstructAllocator((QStringAllocator*)e);
        ConstructEmptyVector((std.QStringVectorValue*)e);
        return e;
    }
    internal static unsafe std.QStringValue* PassThrough2(std.QStringValue* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Exposes the source's first eight bytes as a long, the same view the handle helpers use for
    /// their slots.
    /// </summary>
    internal static unsafe long* AsLongPointer(std.vg* _Source)
    {
        return (long*)_Source;
    }
    /// <summary>
    /// Always runs ReleaseRuntimeObject. Bit 1 of flags releases the memory, and bit 4 chooses the
    /// sized delete with 32 bytes, which matches the 32-byte stride in ElementPointer32.
    /// </summary>
    internal static unsafe void* DestroyWithFlags(scriptRuntimeObjectC* e, uint flags)
    {
        ReleaseRuntimeObject(e);
        if ((flags & 1u) != 0)
        {
            if ((flags & 4u) == 0)
                delete(e);
            else
                delete(e, 32);
        }
        // As in the other DestroyWithFlags overload, the returned pointer must not be used after
        // the memory has been released.
        return e;
    }
    /// <summary>
    /// No state is taken from other, and e is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.na* PassThroughAssign(std.na* e, std.na* other)
    {
        return e;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.nc* PassThroughAssign(std.nc* e, std.nc* other)
    {
        return e;
    }
    /// <summary>
    /// Returns the boxed value stored in the handle, the same box that CopyGcHandle shares between
    /// handles.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.ValueType GetValueType(adm* e)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)e);
        System.Runtime.InteropServices.GCHandle gch = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.ValueType)gch.Target;
    }
    internal static unsafe std.ObjectAllocator* PassThrough(std.ObjectAllocator* e)
    {
        return e;
    }
    /// <summary>
    /// Both the allocator and the empty vector are constructed at address e, in that order.
    /// </summary>
    internal static unsafe std.StringAllocatorHolder* ConstructVariadic(std.StringAllocatorHolder* e, std._Zero_then_variadic_args_t tag)
    {
        ConstructAllocator((StringAllocator*)e);
        ConstructEmptyVector((std.StringVectorValue*)e);
        return e;
    }
    /// <summary>
    /// Same two steps as the StringAllocatorHolder overload, using the QString allocator and vector
    /// types.
    /// </summary>
    internal static unsafe std.QStringHolder* ConstructVariadic(std.QStringHolder* e, std._Zero_then_variadic_args_t tag)
    {
        ConstructAllocator((QStringAllocator*)e);
        ConstructEmptyVector((std.QStringVectorValue*)e);
        return e;
    }
    /// <summary>
    /// Returns the pointer unchanged. No value is read through it.
    /// </summary>
    internal static unsafe bool* PassThrough(bool* _Arg)
    {
        return _Arg;
    }
    internal static unsafe PString* PassThrough(PString* _Arg)
    {
        return _Arg;
    }
}
