// Stand-ins for what the scripts only import or derive from: the ad plug-in's namespaces that
// GVAllPluginsDemo imports (nothing in them is called) and the MoPub plug-in's Version base class.
namespace ZONEAdsPlugin
{
	class Imported
	{
	}
}

namespace ZONENavigationPlugin
{
	class Imported
	{
	}
}

public abstract class Version
{
	public abstract string Number { get; }
}
