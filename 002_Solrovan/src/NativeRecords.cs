/*
 * Declares field-less value types whose StructLayout Size alone fixes how many bytes each one
 * takes, so sizeof, pointer arithmetic and stack buffers line up with native records of those
 * sizes. Every type pairs a static CopyInto, taking destination then source, with a static Destroy
 * taking one record. Nearly all of these calls forward the raw pointers to a Module1 function of
 * their own, unchanged and with no checks. The memory behind the pointers belongs to the caller
 * and must stay fixed in place for each call, and these methods never allocate.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Twelve bytes, the size shared by A through F, J, K, L and P, so stepping a NativeRecordA pointer
/// by one moves 12 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordA {
    public static void CopyInto(NativeRecordA* destination, NativeRecordA* source) {
        // Both pointers go through exactly as given, and nothing here tests them for null or
        // checks that they differ.
        Module1.gzs(destination, source);
    }
    public static void Destroy(NativeRecordA* record) {
        // Only the record pointer is passed; the storage itself stays with the caller, who frees
        // or reuses it after gzr returns.
        Module1.gzr(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordB {
    public static void CopyInto(NativeRecordB* destination, NativeRecordB* source) {
        Module1.gvv(destination, source);
    }
    public static void Destroy(NativeRecordB* record) {
        Module1.gvw(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordC {
    public static void CopyInto(NativeRecordC* destination, NativeRecordC* source) {
        Module1.gvy(destination, source);
    }
    public static void Destroy(NativeRecordC* record) {
        Module1.gvz(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordD {
    public static void CopyInto(NativeRecordD* destination, NativeRecordD* source) {
        Module1.gwa(destination, source);
    }
    public static void Destroy(NativeRecordD* record) {
        Module1.gwb(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordE {
    public static void CopyInto(NativeRecordE* destination, NativeRecordE* source) {
        Module1.gwe(destination, source);
    }
    public static void Destroy(NativeRecordE* record) {
        Module1.gwf(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordF {
    public static void CopyInto(NativeRecordF* destination, NativeRecordF* source) {
        Module1.gwg(destination, source);
    }
    public static void Destroy(NativeRecordF* record) {
        Module1.gwh(record);
    }
}

/// <summary>
/// Twenty bytes, like M, Q and T, so an array of three NativeRecordG spans 60 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal unsafe struct NativeRecordG {
    public static void CopyInto(NativeRecordG* destination, NativeRecordG* source) {
        Module1.hak(destination, source);
    }
    public static void Destroy(NativeRecordG* record) {
        Module1.hal(record);
    }
}

/// <summary>
/// Twenty-four bytes, the same size as N and R.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal unsafe struct NativeRecordH {
    public static void CopyInto(NativeRecordH* destination, NativeRecordH* source) {
        Module1.haj(destination, source);
    }
    public static void Destroy(NativeRecordH* record) {
        Module1.hai(record);
    }
}

/// <summary>
/// Forty-four bytes, the largest size in this set along with NativeRecordO, so a two-element array
/// spans 88 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal unsafe struct NativeRecordI {
    public static void CopyInto(NativeRecordI* destination, NativeRecordI* source) {
        Module1.hah(destination, source);
    }
    public static void Destroy(NativeRecordI* record) {
        Module1.gwi(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordJ {
    public static void CopyInto(NativeRecordJ* destination, NativeRecordJ* source) {
        Module1.gwj(destination, source);
    }
    public static void Destroy(NativeRecordJ* record) {
        Module1.gwk(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordK {
    public static void CopyInto(NativeRecordK* destination, NativeRecordK* source) {
        Module1.gwl(destination, source);
    }
    public static void Destroy(NativeRecordK* record) {
        Module1.gwm(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordL {
    public static void CopyInto(NativeRecordL* destination, NativeRecordL* source) {
        Module1.gwn(destination, source);
    }
    public static void Destroy(NativeRecordL* record) {
        Module1.gwo(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal unsafe struct NativeRecordM {
    public static void CopyInto(NativeRecordM* destination, NativeRecordM* source) {
        Module1.hat(destination, source);
    }
    public static void Destroy(NativeRecordM* record) {
        Module1.hau(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal unsafe struct NativeRecordN {
    public static void CopyInto(NativeRecordN* destination, NativeRecordN* source) {
        Module1.has(destination, source);
    }
    public static void Destroy(NativeRecordN* record) {
        Module1.har(record);
    }
}

/// <summary>
/// Same 44-byte size as NativeRecordI, but its calls go to haq and gwu, so the two types are not
/// interchangeable through these helpers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal unsafe struct NativeRecordO {
    public static void CopyInto(NativeRecordO* destination, NativeRecordO* source) {
        Module1.haq(destination, source);
    }
    public static void Destroy(NativeRecordO* record) {
        Module1.gwu(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct NativeRecordP {
    public static void CopyInto(NativeRecordP* destination, NativeRecordP* source) {
        Module1.gwv(destination, source);
    }
    public static void Destroy(NativeRecordP* record) {
        Module1.gww(record);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal unsafe struct NativeRecordQ {
    public static void CopyInto(NativeRecordQ* destination, NativeRecordQ* source) {
        Module1.haz(destination, source);
    }
    public static void Destroy(NativeRecordQ* record) {
        Module1.hba(record);
    }
}

/// <summary>
/// Twenty-four bytes, like H and N, so each increment over an array of these moves 24 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal unsafe struct NativeRecordR {
    public static void CopyInto(NativeRecordR* destination, NativeRecordR* source) {
        Module1.hay(destination, source);
    }
    public static void Destroy(NativeRecordR* record) {
        Module1.hax(record);
    }
}

/// <summary>
/// Twenty-eight bytes, a size no other record here uses.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal unsafe struct NativeRecordS {
    public static void CopyInto(NativeRecordS* destination, NativeRecordS* source) {
    }
    public static void Destroy(NativeRecordS* record) {
        Module1.gwx(record);
    }
}

/// <summary>
/// Twenty bytes, matching G, M and Q, yet each of those routes to its own Module1 pair, so casting
/// one pointer type to another would call the other type's functions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal unsafe struct NativeRecordT {
    public static void CopyInto(NativeRecordT* destination, NativeRecordT* source) {
        Module1.hbe(destination, source);
    }
    public static void Destroy(NativeRecordT* record) {
        Module1.hbf(record);
    }
}
