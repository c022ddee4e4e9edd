/*
 * Abstract base for the candidates that GAManager breeds; each subclass supplies scoring, validity
 * checks, crossover, mutation, copying and random generation from SourceData.
 */
using System;

namespace SupernovaPlanGenerator.GA
{
	public abstract class Chromosome
	{
		/// <summary>
		/// These static rates are shared by every subclass, and this base class never reads any of
		/// them itself.
		/// </summary>
		public static double MutationProbability = 0.15;
		public static double CrossOverProbability = 0.5;
		public static double FertilityProbability = 1;

		internal Object Sequence { get; set; }

		protected Chromosome()
		{
		}

		public abstract bool IsPerfect();
		public abstract int TargetScore();
		public abstract bool Valid();
		public abstract int Evaluate();
		public abstract int Fit();
		public abstract Chromosome Reproduce(Chromosome otherGene);
		public abstract Chromosome CrossOver(Chromosome otherGene);
		public abstract void Mutate();
		public abstract void Generate(SourceData SourceData, bool generateSequence = false);
		public abstract Chromosome Mitosis();

		public abstract String Display();
	}
}
