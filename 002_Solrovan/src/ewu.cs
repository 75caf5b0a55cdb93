/*
 * Declares opaque native structs with no managed fields that code on this side can read or write.
 * Each offers a static CopyFrom, and most also offer Destroy; both pass raw pointers unchanged, in
 * the same order, to Module1 routines. The Size values fix how many bytes each struct takes when
 * placed inline or allocated, and the caller provides the memory behind every pointer.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
/// <summary>
/// The fixed 24-byte size keeps this struct's footprint the same wherever it is embedded or
/// allocated, although it declares no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 24)]
unsafe struct Value {
public static unsafe void CopyFrom(Value* b, Value* c) { Module1.CopyValue(b, c); }
public static unsafe void Destroy(Value* b) { Module1.DestroyValue(b); }
}
/// <summary>
/// Declares no Size and no fields, and offers only a copy helper, with no Destroy.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
unsafe struct NativeHandle {
public static unsafe void CopyFrom(NativeHandle* b, NativeHandle* c) { Module1.CopyNativeHandle(b, c); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct TCP_SOCKET_REF {
public static unsafe void CopyFrom(TCP_SOCKET_REF* b, TCP_SOCKET_REF* c) { Module1.CopyTcpSocketRef(b, c); }
public static unsafe void Destroy(TCP_SOCKET_REF* b) { Module1.DestroyTcpSocketRef(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
unsafe struct NativeBuffer {
public static unsafe void CopyFrom(NativeBuffer* b, NativeBuffer* c) { Module1.CopyNativeBuffer(b, c); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
unsafe struct NativeStream {
public static unsafe void CopyFrom(NativeStream* b, NativeStream* c) { Module1.CopyNativeStream(b, c); }
}
/// <summary>
/// A 32-byte block whose CopyFrom and Destroy both forward directly to Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 32)]
unsafe struct ANYVAL {
public static unsafe void CopyFrom(ANYVAL* b, ANYVAL* c) { Module1.CopyAnyVal(b, c); }
public static unsafe void Destroy(ANYVAL* b) { Module1.DestroyAnyVal(b); }
}
/// <summary>
/// A 4-byte block with a copy helper only.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 4)]
unsafe struct TIME_CODE {
public static unsafe void CopyFrom(TIME_CODE* b, TIME_CODE* c) { Module1.CopyTimeCode(b, c); }
}
/// <summary>
/// The records A2 through G2 share this 12-byte size and the same CopyFrom/Destroy pair, each
/// forwarding to its own Module1 copy and clear routines.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordA2 {
public static unsafe void CopyFrom(NativeRecordA2* b, NativeRecordA2* c) { Module1.CopyElementList(b, c); }
public static unsafe void Destroy(NativeRecordA2* b) { Module1.ClearElementList(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordB2 {
public static unsafe void CopyFrom(NativeRecordB2* b, NativeRecordB2* c) { Module1.CopyGainListBase(b, c); }
public static unsafe void Destroy(NativeRecordB2* b) { Module1.ClearGainListBase(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordC2 {
public static unsafe void CopyFrom(NativeRecordC2* b, NativeRecordC2* c) { Module1.CopyPixElementList(b, c); }
public static unsafe void Destroy(NativeRecordC2* b) { Module1.ClearPixElementList(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordD2 {
public static unsafe void CopyFrom(NativeRecordD2* b, NativeRecordD2* c) { Module1.CopyPixGainListBase(b, c); }
public static unsafe void Destroy(NativeRecordD2* b) { Module1.ClearPixGainListBase(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordE2 {
public static unsafe void CopyFrom(NativeRecordE2* b, NativeRecordE2* c) { Module1.CopyAttribValueList(b, c); }
public static unsafe void Destroy(NativeRecordE2* b) { Module1.ClearAttribValueList(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordF2 {
public static unsafe void CopyFrom(NativeRecordF2* b, NativeRecordF2* c) { Module1.CopyAttribSet(b, c); }
public static unsafe void Destroy(NativeRecordF2* b) { Module1.ClearAttribSet(b); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 12)]
unsafe struct NativeRecordG2 {
public static unsafe void CopyFrom(NativeRecordG2* b, NativeRecordG2* c) { Module1.CopyAttribsBase(b, c); }
public static unsafe void Destroy(NativeRecordG2* b) { Module1.ClearAttribsBase(b); }
}
namespace std {
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
unsafe struct NativeRecordH {
public static unsafe void CopyFrom(NativeRecordH* b, NativeRecordH* c) { Module1.CopyNativeRecordH(b, c); }
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
unsafe struct NativeRecordI {
public static unsafe void CopyFrom(NativeRecordI* b, NativeRecordI* c) { Module1.CopyNativeRecordI(b, c); }
}
}
