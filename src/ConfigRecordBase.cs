/// <summary>
/// The base of ConfigRecord, which uses nothing of it.
/// </summary>
internal abstract class ConfigRecordBase
{
}
