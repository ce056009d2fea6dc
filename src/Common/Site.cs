/*
 * Base for places on the map, holding location, exit point, index fields and a string data
 * dictionary that starts empty; City derives from it.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Darklands.Common
{
	public class Site
	{
		public Point Location;
		public Point ExitPoint;

		public Dictionary<string, string> data;

		public string adventure;	// default Adventure name
		public int siteIndex;		// Position in place list
		public SiteType siteType;
		public int siteTypeIndex;

		public Site()
		{
			data = new Dictionary<string, string>();
		}
	}
}
