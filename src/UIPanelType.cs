/// <summary>
/// Panels pushed through GameManager_UI; none is what an empty panel list reports.
/// </summary>
public enum UIPanelType
{
    none,
}
