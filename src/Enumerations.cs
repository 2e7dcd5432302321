/*
 * The world's regions, in map order. Saved and exported by name, so a member keeps its name once a
 * save holds it.
 */
namespace Enumerations {

	public enum RegionID {
		undefined,
		r01_usa_eastcoast,
		r02_europe_westcoast,
		r03_pacific_islands
	}
}
