/*
 * Scene component that, on each update with probability murderP, adds a CrowMurder built from
 * crowP and numCrows. It adds one only when there are no Crow enemies and no CrowMurder component,
 * so it never stacks a second one.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class CrowMurders : ActionSceneComponent
	{
		private double murderP;
		private double crowP;
		private int numCrows;

		public CrowMurders(ActionScene scene, double murderP, double crowP, int numCrows)
			: base(scene)
		{
			this.murderP = murderP;
			this.crowP = crowP;
			this.numCrows = numCrows;
		}

		public override void Update(ControlState state)
		{
			if (Game.Random.NextDouble() < murderP)
			{

				if (Scene.EnemyCharacters.Count(c => c is Crow) == 0)
				{
					if (Scene.Components.Count(c => c is CrowMurder) == 0)
						Scene.Components.Add(new CrowMurder(Scene, crowP, numCrows));
				}
			}
		}
	}
}
