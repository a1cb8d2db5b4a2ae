/*
 * Values that outlive a scene load. The home buttons that reload their own scene set isBackPressed.
 */
public class StaticVariables {
	public static bool isBackPressed;
}
