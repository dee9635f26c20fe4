/*
 * Owns a map's terrain and its list of environments, and adds one named Default so that index 0
 * exists on a new map.
 */
using System;
using System.Collections.Generic;

namespace FUSE.CLI
{
	public class Map
	{
		public const int NUM_UNITS_PER_VERTEX = Terrain.NUM_UNITS_PER_VERTEX;

		private Terrain m_terrain;
		private List<Environment> m_environments = new List<Environment>();

		public Map(int numVerticesHorz, int numVerticesVert)
		{
			m_terrain = new Terrain(numVerticesHorz, numVerticesVert);

			Environment environment = new Environment();
			environment.Name = "Default";
			m_environments.Add(environment);
		}

		public Terrain GetTerrain() { return m_terrain; }

		public int GetNumEnvironments() { return m_environments.Count; }
		public Environment GetEnvironment(int index) { return m_environments[index]; }
		public void SetEnvironment(int index, Environment environment) { m_environments[index] = environment; }
		public void AddEnvironment(Environment environment) { m_environments.Add(environment); }
		/// <summary>
		/// Removal shifts later indices down by one, and nothing keeps at least one environment in
		/// the list.
		/// </summary>
		public void DeleteEnvironment(int index) { m_environments.RemoveAt(index); }
	}
}
