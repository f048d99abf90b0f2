// Stand-in for Boo.Lang's runtime, which NuGet doesn't serve: only the unboxing that GPG calls.
namespace Boo.Lang.Runtime {

public static class RuntimeServices {
	public static long UnboxInt64(object value) { return System.Convert.ToInt64(value); }
}
}
