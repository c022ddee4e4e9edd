/*
 * Signs the hemispheres: North as 1, South as -1.
 */
using Newtonsoft.Json;

namespace SupernovaPlanGenerator.Model
{
	public enum Hemisphere
	{
		North = 1,
		South = -1
	}
}
