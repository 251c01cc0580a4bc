/// <summary>
/// The kind of weapon an item is. Items only carries it; nothing reads a value of it.
/// </summary>
public enum WeaponType {
}
