/// <summary>
/// Groups four unsigned 32-bit fields into one internal value type, copied whole on assignment.
/// </summary>
internal struct ABCDStruct {
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
