using System;
using System.Reflection;
namespace Reuse
{
	public class KAssembly
	{
		public KAssembly()
		{
		}

		public static string GetName()
		{
			return (Assembly.GetEntryAssembly().GetName().Name);
		}
		
		public static string GetVersion()
		{
			return (Assembly.GetEntryAssembly().GetName().Version.ToString());
		}

		public static string GetProduct()
		{
			object[] objs=Assembly.GetEntryAssembly().GetCustomAttributes(
				typeof(AssemblyProductAttribute),false);
			// Uses the first product attribute found; if the assembly has none, the array is empty
			// and this index throws.
			AssemblyProductAttribute product=(AssemblyProductAttribute)objs[0];
			return(product.Product);
		}
		public static string GetCopyright()
		{
			object[] objs=Assembly.GetEntryAssembly().GetCustomAttributes(
				typeof(AssemblyCopyrightAttribute),false);
			// Same first-element rule as for the product.
			AssemblyCopyrightAttribute copyright=(AssemblyCopyrightAttribute)objs[0];
			return(copyright.Copyright);
		}
	}
}
