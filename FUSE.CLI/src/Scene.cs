using System;

namespace FUSE.CLI
{
	/// <summary>
	/// A map as it is shown, under one of its environments.
	/// </summary>
	public class Scene
	{
		private Map m_map;
		private Environment m_environment;

		public Scene(Map map)
		{
			m_map = map;
			m_environment = map.GetEnvironment(0);
		}

		public Map GetMap() { return m_map; }
		public Environment GetEnvironment() { return m_environment; }
		public void SetEnvironment(Environment environment) { m_environment = environment; }
	}
}
