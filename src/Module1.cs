using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1 {
	internal static int SizeConst = 32;
	internal static int MaxCount = 6000000;
	internal static float AreaWidth = 12250f;
	internal static float AreaHeight = 12250f;
	internal static int LargeLimit = 200000;
	internal static int SmallLimit = 5000;
	/// <summary>
	/// This is close to the largest finite double.
	/// </summary>
	internal static double MaxDistance = 1.7e+308;

	[DllImport("MSVCR90.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
	public static extern void free(void* p0);

	[DllImport("MSVCR90.dll", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl)]
	public static extern void* OperatorNew(uint p0);

	[DllImport("MSVCR90.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl)]
	public static extern void OperatorDelete(void* p0);

	[DllImport("MSVCR90.dll", EntryPoint = "strlen", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint strlen(sbyte* p0);

	[DllImport("MSVCR90.dll", EntryPoint = "strcpy_s", CallingConvention = CallingConvention.Cdecl)]
	public static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("MSVCR90.dll", EntryPoint = "_invalid_parameter_noinfo", CallingConvention = CallingConvention.Cdecl)]
	public static extern void _invalid_parameter_noinfo();

	[STAThread]
	internal static int Main(string[] args)
	{
		int result = 0;
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
		System.Windows.Forms.Application.Run(new MapLog.Navigation());
		// Reached only after the main form closes. The exit code is always 0.
		result = 0;
		return result;
	}

	internal static void delete(void* p)
	{
		free(p);
	}

	internal static void FreeHeapBlock(void* p)
	{
		OperatorDelete(p);
	}

	internal static void* AllocateMemory(uint cb)
	{
		return OperatorNew(cb);
	}

	internal static void ClearLogEntry(LogEntry* e)
	{
		if (e->Name != null)
		{
			FreeHeapBlock(e->Name);
		}
	}

	internal static void SetLogEntryName(LogEntry* e, sbyte* inName)
	{
		// A null input keeps the current name. The old buffer is released before the new one is
		// allocated.
		if (inName != null)
		{
			if (e->Name != null)
			{
				FreeHeapBlock(e->Name);
			}
			// Room for the text plus its terminator, plus one spare byte. For "abc" this allocates
			// 5 bytes, and the copy writes 4.
			e->Name = (sbyte*)AllocateMemory(strlen(inName) + 2u);
			strcpy_s(e->Name, strlen(inName) + 1u, inName);
		}
	}

	internal static NavEntry* FindNavEntry(NavData* e, NavEntry* inEntry, uint intComparison)
	{
		NavEntry* found = null;
		// Stops at the first match, so the lowest index wins. Returns null when nothing matches or
		// the list is empty.
		for (int i = 0; i < GetNavEntryCount(e) && found == null; i++)
		{
			NavEntry* entry = GetNavEntryAt(e, i);
			if (NavEntryMatches(entry, inEntry, intComparison))
			{
				found = entry;
			}
		}
		return found;
	}

	internal static NavEntry* GetNavEntryAt(NavData* e, int index)
	{
		return *GetNavVectorSlot(e, (uint)index);
	}

	internal static int GetNavEntryCount(NavData* e)
	{
		return (int)GetNavVectorSize(e);
	}

	internal static bool ReadNavFile(NavData* e, string inFileName)
	{
		return ReadNavFile(e, inFileName, 0);
	}

	internal static void SortNavEntries(NavData* e, NavEntry* navCompare)
	{
		int j;
		bool moving;
		NavEntry* current;
		NavEntry* other;

		// Insertion sort by distance from each entry's position to navCompare, nearest first. It
		// does nothing when navCompare is null or there are fewer than two entries.
		for (int i = 1; i < GetNavEntryCount(e) && navCompare != null; i++)
		{
			j = i - 1;
			current = GetNavEntryAt(e, i);
			moving = true;
			while (j >= 0 && moving)
			{
				other = GetNavEntryAt(e, j);
				// Using >= stops the shift at an equal distance, so entries at the same distance
				// keep their relative order.
				if (NavEntryDistance(current, navCompare) >= NavEntryDistance(other, navCompare))
				{
					moving = false;
				}
				if (moving)
				{
					*GetNavVectorSlot(e, (uint)(j + 1)) = *GetNavVectorSlot(e, (uint)j);
					*GetNavVectorSlot(e, (uint)j) = current;
				}
				j--;
			}
		}
	}

	internal static uint GetNavVectorSize(NavData* e)
	{
		// Pointer difference, so this is the number of entry pointers, not bytes.
		return (uint)(e->Last - e->First);
	}

	internal static NavEntry** GetNavVectorSlot(NavData* e, uint pos)
	{
		// Any index at or past the element count goes to the runtime's invalid-parameter handler
		// instead of returning a slot.
		if (pos >= GetNavVectorSize(e))
		{
			_invalid_parameter_noinfo();
		}
		return e->First + pos;
	}

	internal static NavEntry* InitNavEntry(NavEntry* e)
	{
		e->Id = 0;
		// Creation time is taken in local time. ModifiedTicks stays 0 until it is set elsewhere.
		e->CreatedTicks = DateTime.Now.Ticks;
		e->ModifiedTicks = 0L;
		e->Nav = null;
		e->Sect = null;
		e->Parent = null;
		e->ParentId = -1;
		e->Name = null;
		e->Type = null;
		e->Value = null;
		e->Flag = 0;
		return e;
	}

	internal static void SetNavEntryFields(NavEntry* e, Pos* inNav, Pos* inSect, sbyte* inType, sbyte* inName, sbyte* inValue)
	{
		e->Id = 0;
		e->Nav = inNav;
		e->Sect = inSect;
		e->Parent = null;
		SetNavEntryName(e, inName);
		SetNavEntryType(e, inType);
		SetNavEntryValue(e, inValue);
	}

	internal static void SetNavEntryPos(NavEntry* e, Pos* inPos)
	{
		// Takes ownership of inPos and releases the previous position, so the caller must not
		// release inPos afterwards.
		if (e->Nav != null)
		{
			delete(e->Nav);
		}
		e->Nav = inPos;
	}

	internal static void SetNavEntrySect(NavEntry* e, Pos* inPos)
	{
		if (e->Sect != null)
		{
			delete(e->Sect);
		}
		e->Sect = inPos;
	}

	internal static void SetNavEntryName(NavEntry* e, sbyte* inName)
	{
		if (inName != null)
		{
			if (e->Name != null)
			{
				FreeHeapBlock(e->Name);
			}
			e->Name = (sbyte*)AllocateMemory(strlen(inName) + 2u);
			strcpy_s(e->Name, strlen(inName) + 1u, inName);
		}
	}

	internal static void SetNavEntryType(NavEntry* e, sbyte* inType)
	{
		if (inType != null)
		{
			if (e->Type != null)
			{
				FreeHeapBlock(e->Type);
			}
			e->Type = (sbyte*)AllocateMemory(strlen(inType) + 2u);
			strcpy_s(e->Type, strlen(inType) + 1u, inType);
		}
	}

	internal static void SetNavEntryValue(NavEntry* e, sbyte* inValue)
	{
		if (inValue != null)
		{
			if (e->Value != null)
			{
				FreeHeapBlock(e->Value);
			}
			e->Value = (sbyte*)AllocateMemory(strlen(inValue) + 2u);
			strcpy_s(e->Value, strlen(inValue) + 1u, inValue);
		}
	}

	internal static void ClearNavEntry(NavEntry* e)
	{
		if (e->Nav != null)
		{
			delete(e->Nav);
		}
		if (e->Sect != null)
		{
			delete(e->Sect);
		}
		if (e->Type != null)
		{
			FreeHeapBlock(e->Type);
		}
		if (e->Value != null)
		{
			FreeHeapBlock(e->Value);
		}
	}

	internal static void SetNavParent(NavEntry* e, NavEntry* inParent)
	{
		NavEntry* p;
		// Walks up from inParent. If e is found there, or inParent is e itself, the link would
		// form a loop, and the current parent is left as it was.
		bool found = inParent == e;
		p = inParent;
		while (p != null && !found)
		{
			p = p->Parent;
			if (p == e)
			{
				found = true;
			}
		}
		if (!found)
		{
			e->Parent = inParent;
			if (inParent != null)
			{
				e->ParentId = inParent->Id;
			}
			else
			{
				// -1 marks "no parent", the same value InitNavEntry sets.
				e->ParentId = -1;
			}
		}
	}

	internal static Pos* Vector3Reset(Pos* e)
	{
		e->X = 0d;
		e->Y = 0d;
		e->Z = 0d;
		return e;
	}

	internal static Pos* Vector3Set(Pos* e, double x, double y, double z)
	{
		e->X = x;
		e->Y = y;
		e->Z = z;
		return e;
	}

	internal static Pos* Vector3Add(Pos* a, Pos* result, Pos* b)
	{
		// Vector3Set evaluates every argument before it writes, so result may be the same vector
		// as a or b.
		Vector3Set(result, a->X + b->X, a->Y + b->Y, a->Z + b->Z);
		return result;
	}

	internal static Pos* Vector3Subtract(Pos* a, Pos* result, Pos* b)
	{
		Vector3Set(result, a->X - b->X, a->Y - b->Y, a->Z - b->Z);
		return result;
	}

	internal static Pos* Vector3Scale(Pos* a, Pos* result, double factor)
	{
		Vector3Set(result, a->X * factor, a->Y * factor, a->Z * factor);
		return result;
	}

	internal static Pos* Vector3Divide(Pos* a, Pos* result, double divisor)
	{
		// A zero divisor gives infinities or NaN under IEEE rules; no exception is thrown.
		Vector3Set(result, a->X / divisor, a->Y / divisor, a->Z / divisor);
		return result;
	}

	internal static Pos* Vector3Cross(Pos* a, Pos* result, Pos* b)
	{
		// With result aliasing a or b, the old components are still read, because all three
		// arguments are computed first.
		Vector3Set(result, a->Y * b->Z - a->Z * b->Y, a->Z * b->X - a->X * b->Z, a->X * b->Y - a->Y * b->X);
		return result;
	}

	internal static double Vector3Dot(Pos* a, Pos* b)
	{
		double sum = 0d;
		sum = a->X * b->X;
		sum = sum + a->Y * b->Y;
		sum = sum + a->Z * b->Z;
		return sum;
	}

	internal static double Vector3Length(Pos* a)
	{
		return Math.Sqrt(a->X * a->X + a->Y * a->Y + a->Z * a->Z);
	}

	internal static double Vector3Distance(Pos* a, Pos* b)
	{
		// For (0,0,0) and (3,4,0), d is 25 before the root and 5 after.
		double d = (b->X - a->X) * (b->X - a->X) + (b->Y - a->Y) * (b->Y - a->Y) + (b->Z - a->Z) * (b->Z - a->Z);
		d = Math.Sqrt(d);
		return d;
	}
}
