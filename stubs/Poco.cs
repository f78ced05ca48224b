// Stand-in for Poco's JSON and the Branch SDK: the two types the code names and the Object destructor.
namespace Poco.JSON
{
	internal struct Object { }
}

namespace BranchIO
{
	internal struct JSONObject { }
}

internal partial class Module1
{
	internal unsafe static void ddr(Poco.JSON.Object* p)
	{
	}
}
