/// <summary>
/// The units' billboards (name, HP bar); hidden while isHidden.
/// </summary>
public class UnitInfoHUDManager : Singleton<UnitInfoHUDManager>
{
	public bool isHidden { get; set; }
}
