/*
 * Runs a generational genetic algorithm over a pool of Chromosome subclasses. Each pass of Cycle
 * scores the pool and crosses the top scorers plus a few random picks into mutated children. It
 * tops the new pool up with the best old members, drops the lowest scorers and adds freshly
 * generated valid chromosomes. The pool must be non-empty before Cycle, because the selection
 * helpers throw on an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SupernovaPlanGenerator.GA
{
	public class GAManager<T> where T: Chromosome, new()
	{
		public delegate void StatusCallBack(string message);
		private StatusCallBack _Callback;
		public int TargetScore { get; set; }
		const int _MinCycles = 1;
		public int MaxCycles = 500;
		public bool TestBest = false;
		public bool BoostBest = true;
		const int _SeeBack = 5;
		const double PercentBest = 30;
		const double PercentRenewalPerCycle = 5;
		private List<T> _GenePool;
		private SourceData _SourceData;
		double PoolValue;
		double PoolMedian;
		private List<double> _Trend = new List<double>();

		private int _NumberOfChromosomes;

		public GAManager(StatusCallBack callBack = null)
		{
			_GenePool = new List<T>();
			_NumberOfChromosomes = _GenePool.Count;
			_SourceData = new SourceData();
			_Callback = callBack;
		}

		public GAManager(List<T> genePool, StatusCallBack callBack = null)
		{
			_GenePool = genePool;
			_NumberOfChromosomes = _GenePool.Count;
			_SourceData = new SourceData();
			_Callback = callBack;
		}
		public GAManager(List<T> genePool, SourceData sourceData, StatusCallBack callBack = null)
		{
			_GenePool = genePool;
			_NumberOfChromosomes = _GenePool.Count;
			_SourceData = sourceData;
			_Callback = callBack;
		}

		public void GenePool(List<T> genePool)
		{
			_GenePool = genePool;
			_NumberOfChromosomes = _GenePool.Count;
		}
		public void SourceData(SourceData sourceData)
		{
			_SourceData = sourceData;
		}
		public T Cycle()
		{
			_NumberOfChromosomes = _GenePool.Count;

			int cycle = 0;
			T genePerfect = null;
			T lastGeneBest = GetBestChromosome();
			// Runs at least once. After that it continues while cycle is at most MaxCycles (so up
			// to MaxCycles+1 passes), and either no perfect chromosome has been found yet or the
			// newest best still has a higher Fit than the previous pass's best. It returns null if
			// no perfect one appears.
			for (T geneBest = lastGeneBest; cycle < _MinCycles || (cycle <= MaxCycles && (genePerfect == null || lastGeneBest.Fit() > geneBest.Fit())); cycle++)
			{
				// A pool of 40 gives floor(2.0)=2 renewals and floor(12.0)=12 best. Any pool under
				// 20 gives 0 renewals, so nothing is removed or generated.
				var numberOfNewlyGenerated = (int)Math.Floor(_GenePool.Count * PercentRenewalPerCycle / 100);
				var nbChromosomesBestHalf = (int)Math.Floor(_GenePool.Count * PercentBest / 100);
				//Calculating score
				EvaluatePool();
				_Trend.Add(PoolValue);
				geneBest = lastGeneBest;
				// The second score is the mean of every pool average in _Trend, gathered across
				// all Cycle calls on this manager.
				CallBack("Cycle " + cycle + "/" + MaxCycles + ". Genepool score=" + PoolValue + "/" + _Trend.Average(x=>x) + ". Best=" + geneBest.Evaluate() + ". Target is " + TargetScore);

				List<T> newPool = new List<T>();

				//Selecting best chromosomes
				var bestHalf = GetBestChromosomes(nbChromosomesBestHalf);
				bestHalf.AddRange(GetRandomChromosomes(numberOfNewlyGenerated));
				var rand = new Random();
				var newChildren = new List<T>();
				foreach (T chromosome in bestHalf)
				{
					// Each parent gets a random partner from the same list, possibly itself; a
					// null from CrossOver adds no child.
					int index = rand.Next(0, bestHalf.Count);
					T child = (T)chromosome.CrossOver(bestHalf.ElementAt(index));
					if (child != null)
					{
						newChildren.Add(child);

						child.Mutate();
					}
				}
				newPool.AddRange(newChildren);
				// Fills the remaining slots with the old pool's top scorers, so the pool keeps its
				// starting size when there are fewer children than that.
				bestHalf = GetBestChromosomes(_NumberOfChromosomes - newPool.Count);
				foreach (T gene in bestHalf)
				{
					newPool.Add(gene);
				}


				//Update pool
				_GenePool = newPool;

				//Removing worst
				foreach (T item in GetWorstChromosomes(numberOfNewlyGenerated))
				{
					_GenePool.Remove(item);
				}

				//Generate new chromosomes
				for (int nb = 0; nb < numberOfNewlyGenerated; nb++)
				{
					// An invalid result steps nb back and is retried, so the loop ends only after
					// numberOfNewlyGenerated valid chromosomes are added.
					T newElement = new T();
					newElement.Generate(_SourceData, true);
					if (newElement.Valid())
					{
						_GenePool.Add(newElement);
					}
					else
					{
						nb--;
					}
				}

				lastGeneBest = GetBestChromosome();
				if (lastGeneBest.IsPerfect())
				{
					genePerfect = lastGeneBest;
				}
			}
			return genePerfect;
		}
		private T GetBestChromosome()
		{
			if (_GenePool.Count == 0)
			{
				throw new InvalidOperationException("Empty list");
			}
			// Finds the top Evaluate score, then breaks ties among all chromosomes sharing it by
			// highest Fit.
			var result = GetBestChromosomes(1).ElementAt(0);
			var best = _GenePool.Where(x => x.Evaluate() == result.Evaluate()).ToList();
			best = best.OrderByDescending(x => x.Fit()).ToList();
			result = best.ElementAt(0);
			return result;
		}

		private List<T> GetBestChromosomes(int nb)
		{
			if (_GenePool.Count == 0)
			{
				throw new InvalidOperationException("Empty list");
			}
			var result = _GenePool.OrderByDescending(x => x.Evaluate()).ToList().Take(nb).ToList();
			return result;
		}
		private List<T> GetRandomChromosomes(int nb)
		{
			if (_GenePool.Count == 0)
			{
				throw new InvalidOperationException("Empty list");
			}
			List<T> result = new List<T>();
			Random r = new Random();
			for (int x = 0; x < nb; x++)
			{
				int i = r.Next(0, _GenePool.Count);
				result.Add(_GenePool.ElementAt(i));
			}
			return result;
		}
		private T GetWorstChromosome()
		{
			if (_GenePool.Count == 0)
			{
				throw new InvalidOperationException("Empty list");
			}
			var result = GetWorstChromosomes(1).ElementAt(0);
			return result;
		}
		private List<T> GetWorstChromosomes(int nb)
		{
			if (_GenePool.Count == 0)
			{
				throw new InvalidOperationException("Empty list");
			}
			var result = _GenePool.OrderBy(x => x.Evaluate()).ToList().Take(nb).ToList();
			return result;
		}

		private double EvaluatePool(List<T> pool)
		{
			double result = pool.Average(x => x.Evaluate());
			return result;
		}
		private void EvaluatePool()
		{
			PoolValue = EvaluatePool(_GenePool);
		}
		private void CallBack(string message)
		{
			if (_Callback != null)
				_Callback.Invoke(message);
		}
	}
}
