using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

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
	public static extern void free(void* memory);

	[DllImport("MSVCR90.dll", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl)]
	public static extern void* OperatorNew(uint size);

	[DllImport("MSVCR90.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl)]
	public static extern void OperatorDelete(void* memory);

	[DllImport("MSVCR90.dll", EntryPoint = "strlen", CallingConvention = CallingConvention.Cdecl)]
	public static extern uint strlen(sbyte* text);

	[DllImport("MSVCR90.dll", EntryPoint = "strcpy_s", CallingConvention = CallingConvention.Cdecl)]
	public static extern int strcpy_s(sbyte* destination, uint size, sbyte* source);

	[DllImport("MSVCR90.dll", EntryPoint = "_invalid_parameter_noinfo", CallingConvention = CallingConvention.Cdecl)]
	public static extern void _invalid_parameter_noinfo();

	[STAThread]
	internal static int Main(string[] args)
	{
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
		System.Windows.Forms.Application.Run(new MapLog.Navigation());
		// Reached only after the main form closes. The exit code is always 0.
		return 0;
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
		e->bExpand = 0;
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
		double sum = a->X * b->X;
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

	internal static bool NavEntryMatches(NavEntry* e, NavEntry* inEntry, uint intComparison)
	{
		// The comparison is a set of flags, and every field it names must agree: 1 the id, 2 the
		// place (nearer than SmallLimit), 4 the type and 8 the name.
		bool matches = true;
		if ((intComparison & 1u) != 0 && e->Id != inEntry->Id)
		{
			matches = false;
		}
		if ((intComparison & 2u) != 0 && NavEntryDistance(e, inEntry) >= SmallLimit)
		{
			matches = false;
		}
		if ((intComparison & 4u) != 0 && new string(e->Type) != new string(inEntry->Type))
		{
			matches = false;
		}
		if ((intComparison & 8u) != 0 && new string(e->Name) != new string(inEntry->Name))
		{
			matches = false;
		}
		return matches;
	}

	internal static Pos* GetNavEntryAbsolute(NavEntry* e, Pos* result)
	{
		// The place in units from the origin: a sector is LargeLimit units wide, so this is
		// Sect * LargeLimit + Nav. A missing position counts as zero.
		Vector3Reset(result);
		if (e->Sect != null)
		{
			Vector3Scale(e->Sect, result, LargeLimit);
		}
		if (e->Nav != null)
		{
			Vector3Add(result, result, e->Nav);
		}
		return result;
	}

	internal static double NavEntryDistance(NavEntry* a, NavEntry* b)
	{
		Pos placeA;
		Pos placeB;
		return Vector3Distance(GetNavEntryAbsolute(a, &placeA), GetNavEntryAbsolute(b, &placeB));
	}

	internal static Pos* Vector3Create(double x, double y, double z)
	{
		return Vector3Set((Pos*)AllocateMemory((uint)sizeof(Pos)), x, y, z);
	}

	internal static Pos* Vector3Copy(Pos* e)
	{
		return e == null ? null : Vector3Create(e->X, e->Y, e->Z);
	}

	internal static Pos* ParseVector3(string inText)
	{
		// "x,y,z" in invariant numbers; an empty text is no position.
		if (inText == "")
		{
			return null;
		}
		string[] parts = inText.Split(',');
		return Vector3Create(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture));
	}

	internal static string FormatVector3(Pos* e)
	{
		if (e == null)
		{
			return "";
		}
		return e->X.ToString("R", CultureInfo.InvariantCulture) + "," + e->Y.ToString("R", CultureInfo.InvariantCulture) + "," + e->Z.ToString("R", CultureInfo.InvariantCulture);
	}

	internal static string GetNavEntryPosText(NavEntry* e)
	{
		return "Sector " + FormatVector3(e->Sect) + "  Position " + FormatVector3(e->Nav);
	}

	internal static NavData* CreateNavData()
	{
		NavData* e = (NavData*)AllocateMemory((uint)sizeof(NavData));
		e->First = (NavEntry**)AllocateMemory((uint)(SizeConst * sizeof(NavEntry*)));
		e->Last = e->First;
		e->End = e->First + SizeConst;
		e->SortField = 8;
		e->NextId = 1;
		return e;
	}

	internal static NavEntry* CreateNavEntry(Pos* inNav, Pos* inSect, string inType, string inName, string inValue)
	{
		// SetNavEntryFields copies the texts, so their ANSI copies are released here.
		IntPtr type = Marshal.StringToCoTaskMemAnsi(inType);
		IntPtr name = Marshal.StringToCoTaskMemAnsi(inName);
		IntPtr value = Marshal.StringToCoTaskMemAnsi(inValue);
		NavEntry* e = InitNavEntry((NavEntry*)AllocateMemory((uint)sizeof(NavEntry)));
		SetNavEntryFields(e, inNav, inSect, (sbyte*)type, (sbyte*)name, (sbyte*)value);
		Marshal.FreeCoTaskMem(type);
		Marshal.FreeCoTaskMem(name);
		Marshal.FreeCoTaskMem(value);
		return e;
	}

	internal static NavEntry* CopyNavEntry(NavEntry* e)
	{
		NavEntry* copy = InitNavEntry((NavEntry*)AllocateMemory((uint)sizeof(NavEntry)));
		SetNavEntryFields(copy, Vector3Copy(e->Nav), Vector3Copy(e->Sect), e->Type, e->Name, e->Value);
		return copy;
	}

	internal static NavEntry* AddNavEntry(NavData* e, NavEntry* inEntry)
	{
		// The room doubles when it is full. An entry without an id (0) gets the next free one.
		int count = GetNavEntryCount(e);
		if (e->Last == e->End)
		{
			NavEntry** room = (NavEntry**)AllocateMemory((uint)(2 * count * sizeof(NavEntry*)));
			for (int i = 0; i < count; i++)
			{
				room[i] = GetNavEntryAt(e, i);
			}
			FreeHeapBlock(e->First);
			e->First = room;
			e->Last = room + count;
			e->End = room + 2 * count;
		}
		if (inEntry->Id == 0)
		{
			inEntry->Id = e->NextId;
		}
		e->NextId = Math.Max(e->NextId, inEntry->Id + 1);
		*e->Last = inEntry;
		e->Last++;
		return inEntry;
	}

	internal static int GetNavEntryIndex(NavData* e, NavEntry* inEntry)
	{
		int found = -1;
		for (int i = 0; i < GetNavEntryCount(e) && found < 0; i++)
		{
			if (GetNavEntryAt(e, i) == inEntry)
			{
				found = i;
			}
		}
		return found;
	}

	internal static NavEntry* FindNavChild(NavData* e, NavEntry* inParent, string inType, string inName)
	{
		// The first entry under inParent of type inType and, unless inName is null, named inName.
		NavEntry* found = null;
		for (int i = 0; i < GetNavEntryCount(e) && found == null; i++)
		{
			NavEntry* entry = GetNavEntryAt(e, i);
			if (entry->Parent == inParent && new string(entry->Type) == inType && (inName == null || new string(entry->Name) == inName))
			{
				found = entry;
			}
		}
		return found;
	}

	internal static NavEntry* FindClosestNavEntry(NavData* e, NavEntry* inEntry, string inSearch)
	{
		// Among the entries whose name contains inSearch, as the search box shows them.
		NavEntry* closest = null;
		for (int i = 0; i < GetNavEntryCount(e); i++)
		{
			NavEntry* entry = GetNavEntryAt(e, i);
			if (new string(entry->Name).Contains(inSearch) && (closest == null || NavEntryDistance(entry, inEntry) < NavEntryDistance(closest, inEntry)))
			{
				closest = entry;
			}
		}
		return closest;
	}

	internal static void RemoveNavEntry(NavData* e, NavEntry* inEntry)
	{
		// The entry's children move up to its parent and the later slots close the gap. The entry
		// itself stays in memory, since the form may still hold it as closest or moving.
		int index = GetNavEntryIndex(e, inEntry);
		for (int i = 0; i < GetNavEntryCount(e); i++)
		{
			if (GetNavEntryAt(e, i)->Parent == inEntry)
			{
				SetNavParent(GetNavEntryAt(e, i), inEntry->Parent);
			}
		}
		if (index >= 0)
		{
			for (int i = index + 1; i < GetNavEntryCount(e); i++)
			{
				*GetNavVectorSlot(e, (uint)(i - 1)) = GetNavEntryAt(e, i);
			}
			e->Last--;
		}
	}

	internal static void RemoveWaypoints(NavData* e)
	{
		for (int i = GetNavEntryCount(e) - 1; i >= 0; i--)
		{
			if (new string(GetNavEntryAt(e, i)->Type) == "Waypoints")
			{
				RemoveNavEntry(e, GetNavEntryAt(e, i));
			}
		}
	}

	internal static void SetSortField(NavData* e, uint intField)
	{
		// The flags of NavEntryMatches: 8 sorts by name, 4 by type.
		e->SortField = intField;
	}

	internal static string GetNavSortKey(NavEntry* e, uint intField)
	{
		return new string((intField & 4u) != 0 ? e->Type : e->Name);
	}

	internal static void SortNavData(NavData* e)
	{
		int j;
		NavEntry* current;

		// Insertion sort on the field SetSortField stored, ignoring case. The shift stops at an
		// equal key, so entries of equal key keep their order.
		for (int i = 1; i < GetNavEntryCount(e); i++)
		{
			current = GetNavEntryAt(e, i);
			j = i - 1;
			while (j >= 0 && string.Compare(GetNavSortKey(GetNavEntryAt(e, j), e->SortField), GetNavSortKey(current, e->SortField), StringComparison.OrdinalIgnoreCase) > 0)
			{
				*GetNavVectorSlot(e, (uint)(j + 1)) = GetNavEntryAt(e, j);
				j--;
			}
			*GetNavVectorSlot(e, (uint)(j + 1)) = current;
		}
	}

	internal static void DeleteNavEntry(NavEntry* e)
	{
		ClearNavEntry(e);
		if (e->Name != null)
		{
			FreeHeapBlock(e->Name);
		}
		FreeHeapBlock(e);
	}

	internal static void DeleteNavData(NavData* e, int intFlags)
	{
		// Releases every entry and the room; with bit 1 of intFlags the NavData block as well.
		for (int i = 0; i < GetNavEntryCount(e); i++)
		{
			DeleteNavEntry(GetNavEntryAt(e, i));
		}
		FreeHeapBlock(e->First);
		if ((intFlags & 1) != 0)
		{
			FreeHeapBlock(e);
		}
	}

	internal static LogEntry* CreateLogEntry()
	{
		LogEntry* e = (LogEntry*)AllocateMemory((uint)sizeof(LogEntry));
		e->Name = null;
		e->iSolarSystemID = 0;
		e->Entry = CreateNavEntry(null, null, "NavLog", null, null);
		return e;
	}

	internal static void DeleteLogEntry(LogEntry* e, int intFlags)
	{
		ClearLogEntry(e);
		DeleteNavEntry(e->Entry);
		if ((intFlags & 1) != 0)
		{
			FreeHeapBlock(e);
		}
	}

	internal static string EscapeNavText(sbyte* inText)
	{
		return new string(inText).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
	}

	internal static bool ReadNavFile(NavData* e, string inFileName, int intIdOffset)
	{
		// One entry a line, its fields separated by tabs: id, parent id (-1 for none), created and
		// modified ticks, expand flag, position and sector ("x,y,z", empty for none), type, name
		// and value, where a backslash, tab or line break is written \\, \t, \r or \n.
		// intIdOffset is added to every id read. Parents are linked once every line is in.
		int first = GetNavEntryCount(e);
		bool result = File.Exists(inFileName);
		NavEntry probe;
		InitNavEntry(&probe);
		if (result)
		{
			foreach (string line in File.ReadAllLines(inFileName))
			{
				string[] fields = line.Split('\t');
				NavEntry* nav = CreateNavEntry(ParseVector3(fields[5]), ParseVector3(fields[6]), Regex.Unescape(fields[7]), Regex.Unescape(fields[8]), Regex.Unescape(fields[9]));
				nav->Id = Convert.ToInt32(fields[0]) + intIdOffset;
				nav->ParentId = Convert.ToInt32(fields[1]);
				nav->ParentId = nav->ParentId < 0 ? -1 : nav->ParentId + intIdOffset;
				nav->CreatedTicks = Convert.ToInt64(fields[2]);
				nav->ModifiedTicks = Convert.ToInt64(fields[3]);
				nav->bExpand = Convert.ToInt32(fields[4]);
				AddNavEntry(e, nav);
			}
		}
		for (int i = first; i < GetNavEntryCount(e); i++)
		{
			probe.Id = GetNavEntryAt(e, i)->ParentId;
			SetNavParent(GetNavEntryAt(e, i), FindNavEntry(e, &probe, 1));
		}
		return result;
	}

	internal static void SaveNavData(NavData* e, string inFileName, bool bOverwrite)
	{
		// Writes the format ReadNavFile reads: bOverwrite replaces the file, else it is appended to.
		using (StreamWriter writer = new StreamWriter(inFileName, !bOverwrite))
		{
			for (int i = 0; i < GetNavEntryCount(e); i++)
			{
				NavEntry* nav = GetNavEntryAt(e, i);
				writer.WriteLine(nav->Id + "\t" + (nav->Parent != null ? nav->Parent->Id : -1) + "\t" + nav->CreatedTicks + "\t" + nav->ModifiedTicks + "\t" + nav->bExpand + "\t" + FormatVector3(nav->Nav) + "\t" + FormatVector3(nav->Sect) + "\t" + EscapeNavText(nav->Type) + "\t" + EscapeNavText(nav->Name) + "\t" + EscapeNavText(nav->Value));
			}
		}
	}

	internal static int ReadMapLogFile(NavData* e, string inFileName, NavEntry* inParent)
	{
		// The Map Log File holds one point a line: name, sector and position, separated by ';'
		// (the name may hold one; the last two fields are "x,y,z"); a line starting with '#' is a
		// comment. A point not yet in the universe (same name, same place) is added as a NavLog
		// entry under inParent, or at the top level when it is null. Returns how many were added.
		int added = 0;
		foreach (string line in File.ReadAllLines(inFileName))
		{
			if (line.StartsWith("#"))
			{
				continue;
			}
			int last = line.LastIndexOf(';');
			int middle = line.LastIndexOf(';', last - 1);
			NavEntry* nav = CreateNavEntry(ParseVector3(line.Substring(last + 1)), ParseVector3(line.Substring(middle + 1, last - middle - 1)), "NavLog", line.Substring(0, middle), "");
			if (FindNavEntry(e, nav, 10) == null)
			{
				SetNavParent(AddNavEntry(e, nav), inParent);
				added++;
			}
			else
			{
				DeleteNavEntry(nav);
			}
		}
		return added;
	}

	internal static void SaveMapLogFile(NavData* e, string inFileName)
	{
		// Writes the points the game shows: its own (NavLog) and the waypoints, as ReadMapLogFile
		// reads them.
		using (StreamWriter writer = File.CreateText(inFileName))
		{
			for (int i = 0; i < GetNavEntryCount(e); i++)
			{
				NavEntry* nav = GetNavEntryAt(e, i);
				if (new string(nav->Type) == "NavLog" || new string(nav->Type) == "Waypoints")
				{
					writer.WriteLine(new string(nav->Name) + ";" + FormatVector3(nav->Sect) + ";" + FormatVector3(nav->Nav));
				}
			}
		}
	}

	internal static bool ReadLogFile(LogEntry* e, string inFileName)
	{
		// The Game Output File holds "key=value" lines: System (name), System ID, Sector and
		// Position ("x,y,z") and Target Range. The reading replaces the pilot's entry. A file
		// that can't be read goes to the debug log and leaves the entry as it was.
		bool result = true;
		string system = null;
		string range = "";
		int id = 0;
		Pos* sect = null;
		Pos* nav = null;
		try
		{
			foreach (string line in File.ReadAllLines(inFileName))
			{
				string[] parts = line.Split(new char[] { '=' }, 2);
				if (parts[0] == "System" && parts.Length >= 2)
				{
					system = parts[1];
				}
				if (parts[0] == "System ID" && parts.Length >= 2)
				{
					id = Convert.ToInt32(parts[1]);
				}
				if (parts[0] == "Sector" && parts.Length >= 2)
				{
					sect = ParseVector3(parts[1]);
				}
				if (parts[0] == "Position" && parts.Length >= 2)
				{
					nav = ParseVector3(parts[1]);
				}
				if (parts[0] == "Target Range" && parts.Length >= 2)
				{
					range = parts[1];
				}
			}
		}
		catch (Exception ex)
		{
			result = false;
			DebugFile("Could not read the game output file '" + inFileName + "' (" + ex.Message + ")");
		}
		if (result)
		{
			DeleteNavEntry(e->Entry);
			e->Entry = CreateNavEntry(nav, sect, "NavLog", system, range);
			SetLogEntryName(e, e->Entry->Name);
			e->iSolarSystemID = id;
		}
		return result;
	}

	internal static bool UploadLogEntry(LogEntry* e, string inURL, int intPort, string inFormat)
	{
		// The body is inFormat with {System}, {System ID}, {Sector}, {Position} and
		// {Target Range} replaced by the reading's values, sent by HTTP POST to http://inURL at
		// port intPort. A failure goes to the debug log.
		bool result = true;
		string body = inFormat.Replace("{System}", new string(e->Name)).Replace("{System ID}", Convert.ToString(e->iSolarSystemID)).Replace("{Sector}", FormatVector3(e->Entry->Sect)).Replace("{Position}", FormatVector3(e->Entry->Nav)).Replace("{Target Range}", new string(e->Entry->Value));
		try
		{
			using (WebClient client = new WebClient())
			{
				UriBuilder address = new UriBuilder("http://" + inURL);
				address.Port = intPort;
				client.UploadString(address.Uri, body);
			}
		}
		catch (Exception ex)
		{
			result = false;
			DebugFile("Upload to '" + inURL + "' failed (" + ex.Message + ")");
		}
		return result;
	}

	internal static int LinkJumpGates(NavData* e)
	{
		// A "Jump Gate" entry inside a "System" entry is named after the system it leads to. When
		// that system is in the universe and holds a gate named after the first one, the gate
		// gets a "Jump" child at the other gate's place, named after the system reached. A gate
		// with a Jump child already is left alone. Returns how many links were added.
		int added = 0;
		int count = GetNavEntryCount(e);
		for (int i = 0; i < count; i++)
		{
			NavEntry* gate = GetNavEntryAt(e, i);
			NavEntry* system = null;
			NavEntry* other = null;
			if (new string(gate->Type) == "Jump Gate" && gate->Parent != null && new string(gate->Parent->Type) == "System")
			{
				NavEntry* probe = CreateNavEntry(null, null, "System", new string(gate->Name), null);
				system = FindNavEntry(e, probe, 12);
				DeleteNavEntry(probe);
			}
			if (system != null)
			{
				other = FindNavChild(e, system, "Jump Gate", new string(gate->Parent->Name));
			}
			if (other != null && FindNavChild(e, gate, "Jump", null) == null)
			{
				NavEntry* jump = AddNavEntry(e, CreateNavEntry(Vector3Copy(other->Nav), Vector3Copy(other->Sect), "Jump", new string(system->Name), ""));
				SetNavParent(jump, gate);
				added++;
			}
		}
		return added;
	}

	internal static Route* CreateRoute()
	{
		Route* e = (Route*)AllocateMemory((uint)sizeof(Route));
		e->Count = 0;
		e->Place = null;
		return e;
	}

	internal static void ClearRoute(Route* e)
	{
		if (e->Place != null)
		{
			FreeHeapBlock(e->Place);
			FreeHeapBlock(e->Distance);
			FreeHeapBlock(e->Previous);
			FreeHeapBlock(e->Done);
		}
		e->Count = 0;
		e->Place = null;
	}

	internal static void DeleteRoute(Route* e, int intFlags)
	{
		ClearRoute(e);
		if ((intFlags & 1) != 0)
		{
			FreeHeapBlock(e);
		}
	}

	internal static int PlanRoute(Route* e, NavData* inUniverse, NavEntry* inFrom, NavEntry* inTo)
	{
		int i;
		int next;
		int count = 2;
		double cost;

		// Dijkstra's shortest paths. The places are the start (0), the goal (1), then each Jump
		// entry right after its gate (its parent). Flying between two places costs their
		// distance, and a jump from a gate to its Jump entry costs nothing. A place not yet
		// reached is MaxDistance away.
		ClearRoute(e);
		for (i = 0; i < GetNavEntryCount(inUniverse); i++)
		{
			if (new string(GetNavEntryAt(inUniverse, i)->Type) == "Jump" && GetNavEntryAt(inUniverse, i)->Parent != null)
			{
				count += 2;
			}
		}
		e->Count = count;
		e->Place = (NavEntry**)AllocateMemory((uint)(count * sizeof(NavEntry*)));
		e->Distance = (double*)AllocateMemory((uint)(count * sizeof(double)));
		e->Previous = (int*)AllocateMemory((uint)(count * sizeof(int)));
		e->Done = (int*)AllocateMemory((uint)(count * sizeof(int)));
		e->Place[0] = inFrom;
		e->Place[1] = inTo;
		count = 2;
		for (i = 0; i < GetNavEntryCount(inUniverse); i++)
		{
			NavEntry* jump = GetNavEntryAt(inUniverse, i);
			if (new string(jump->Type) == "Jump" && jump->Parent != null)
			{
				e->Place[count] = jump->Parent;
				e->Place[count + 1] = jump;
				count += 2;
			}
		}
		for (i = 0; i < count; i++)
		{
			e->Distance[i] = MaxDistance;
			e->Previous[i] = -1;
			e->Done[i] = 0;
		}
		e->Distance[0] = 0d;
		for (int step = 0; step < count; step++)
		{
			next = -1;
			for (i = 0; i < count; i++)
			{
				if (e->Done[i] == 0 && (next < 0 || e->Distance[i] < e->Distance[next]))
				{
					next = i;
				}
			}
			e->Done[next] = 1;
			for (i = 0; i < count; i++)
			{
				cost = NavEntryDistance(e->Place[next], e->Place[i]);
				if (i >= 2 && i % 2 == 1 && next == i - 1)
				{
					cost = 0d;
				}
				if (e->Done[i] == 0 && e->Distance[next] + cost < e->Distance[i])
				{
					e->Distance[i] = e->Distance[next] + cost;
					e->Previous[i] = next;
				}
			}
		}
		return AddRouteWaypoints(e, inUniverse);
	}

	internal static int AddRouteWaypoints(Route* e, NavData* inUniverse)
	{
		int count = 0;
		int i;

		// Each place of the route after the start becomes a top-level "Waypoints" entry, named
		// "Waypoint 1", "Waypoint 2"... in travel order. The walk goes from the goal back, so the
		// places are gathered first and added the other way round. Returns their number.
		for (i = 1; i > 0; i = e->Previous[i])
		{
			count++;
		}
		int* path = stackalloc int[count];
		int k = count;
		for (i = 1; i > 0; i = e->Previous[i])
		{
			path[--k] = i;
		}
		for (k = 0; k < count; k++)
		{
			NavEntry* place = e->Place[path[k]];
			AddNavEntry(inUniverse, CreateNavEntry(Vector3Copy(place->Nav), Vector3Copy(place->Sect), "Waypoints", "Waypoint " + (k + 1), new string(place->Name)));
		}
		return count;
	}

	internal static int Trilaterate(NavData* inLog, NavData* inUniverse)
	{
		int found = 0;
		double range;
		double[] radius = new double[3];
		Pos* centre = stackalloc Pos[3];
		Pos ex;
		Pos ey;
		Pos ez;
		Pos offset;
		Pos point;

		// The last three flight log readings that hold a target range (their Value) are three
		// spheres: the pilot's place at the centre, the range as radius. Where they meet, in
		// general two points, are the target's possible places; each is added to the universe as
		// a NavLog entry "Target estimate 1" or "2" in sector 0,0,0. Returns how many were added.
		for (int i = GetNavEntryCount(inLog) - 1; i >= 0 && found < 3; i--)
		{
			if (double.TryParse(new string(GetNavEntryAt(inLog, i)->Value), NumberStyles.Float, CultureInfo.InvariantCulture, out range))
			{
				GetNavEntryAbsolute(GetNavEntryAt(inLog, i), &centre[found]);
				radius[found] = range;
				found++;
			}
		}
		if (found < 3)
		{
			DebugFile("Trilateration needs three flight log readings with a target range, found " + found);
			return 0;
		}
		// Axes: ex from the first centre to the second, ey towards the third in their plane, ez
		// across it. In them the meeting points are (x, y, +z) and (x, y, -z).
		double d = Vector3Length(Vector3Subtract(&centre[1], &ex, &centre[0]));
		Vector3Divide(&ex, &ex, d);
		Vector3Subtract(&centre[2], &offset, &centre[0]);
		double i3 = Vector3Dot(&ex, &offset);
		Vector3Subtract(&offset, &ey, Vector3Scale(&ex, &point, i3));
		Vector3Divide(&ey, &ey, Vector3Length(&ey));
		Vector3Cross(&ex, &ez, &ey);
		double j3 = Vector3Dot(&ey, &offset);
		double x = (radius[0] * radius[0] - radius[1] * radius[1] + d * d) / (2d * d);
		double y = (radius[0] * radius[0] - radius[2] * radius[2] + i3 * i3 + j3 * j3) / (2d * j3) - i3 / j3 * x;
		double z2 = radius[0] * radius[0] - x * x - y * y;
		// Readings in one place or on one line give NaN here, and spheres that don't meet a
		// negative square: neither has a solution.
		if (!(z2 >= 0d))
		{
			DebugFile("Trilateration found no solution: the spheres of the last three readings don't meet");
			return 0;
		}
		for (int k = 0; k < 2; k++)
		{
			Vector3Add(&centre[0], &point, Vector3Scale(&ex, &offset, x));
			Vector3Add(&point, &point, Vector3Scale(&ey, &offset, y));
			Vector3Add(&point, &point, Vector3Scale(&ez, &offset, (k == 0 ? 1d : -1d) * Math.Sqrt(z2)));
			AddNavEntry(inUniverse, CreateNavEntry(Vector3Create(point.X, point.Y, point.Z), Vector3Create(0d, 0d, 0d), "NavLog", "Target estimate " + (k + 1), ""));
		}
		return 2;
	}

	internal static void DebugFile(string inMessage)
	{
		// Appends a dated line to "debug.txt" in the working directory.
		File.AppendAllText("debug.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + inMessage + Environment.NewLine);
	}
}
