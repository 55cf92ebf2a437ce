/// <summary>
/// A position: within a sector (NavEntry.Nav) or of the sector itself (NavEntry.Sect).
/// </summary>
public struct Pos
{
	public double X;
	public double Y;
	public double Z;
}

/// <summary>
/// One place of the universe. Strings and positions are native blocks from AllocateMemory.
/// </summary>
public unsafe struct NavEntry
{
	public int Id;
	public long CreatedTicks;
	public long ModifiedTicks;
	public Pos* Nav;
	public Pos* Sect;
	public NavEntry* Parent;
	public int ParentId;
	public sbyte* Name;
	public sbyte* Type;
	public sbyte* Value;
	/// <summary>
	/// 1 when the entry's node is expanded in the tree.
	/// </summary>
	public int bExpand;
}

/// <summary>
/// A growable array of entry pointers: the entries are First[0] to Last[-1], and End is the
/// end of the room allocated.
/// </summary>
public unsafe struct NavData
{
	public NavEntry** First;
	public NavEntry** Last;
	public NavEntry** End;
	public uint SortField;
	public int NextId;
}

/// <summary>
/// One reading of the Game Output File: the solar system and the pilot's position.
/// </summary>
public unsafe struct LogEntry
{
	public sbyte* Name;
	public int iSolarSystemID;
	/// <summary>
	/// The pilot as an entry: Nav and Sect hold the position, Name the system, Value the target range.
	/// </summary>
	public NavEntry* Entry;
}

/// <summary>
/// The route planner's places and its shortest-distance table, one slot a place.
/// </summary>
public unsafe struct Route
{
	public int Count;
	public NavEntry** Place;
	public double* Distance;
	public int* Previous;
	public int* Done;
}
