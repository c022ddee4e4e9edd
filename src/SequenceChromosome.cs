/*
 * Encodes an observing plan for a genetic algorithm as a fixed-length array of slots, each holding
 * a sky target or a Pause. Generate must run first: it copies site, time and timing settings from
 * SourceData and can build a random valid layout. Evaluate replays the plan from RefTime, moving
 * the clock Interval seconds per target and Pause seconds per pause, and counts the slots that
 * pass. CrossOver keeps only children that Valid accepts, Mutate swaps two slots, and Mitosis
 * supplies an empty child sharing the settings.
 */
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SupernovaPlanGenerator
{
    public class SequenceChromosome : Chromosome
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime RefTime { get; set; }
        public int Interval { get; set; }
        public int Pause { get; set; }
        public int MinAlt { get; set; }
        public int NumberOfSlots { get; set; }
        public int NumberOfTargets { get; set; }
        public Hemisphere hemisphere { get; set; }

        private const int _MaxGenerationAttempts = 500;

        public SequenceChromosome(int slots)
        {
            this.Sequence = new SlottableItem[slots];
        }

        /// <summary>
        /// Leaves Sequence null; Generate or an assignment must fill it before any method reads it.
        /// </summary>
        public SequenceChromosome()
        {
            this.Sequence = null;
        }

        /// <summary>
        /// The slot count, which Evaluate reaches when every slot scores.
        /// </summary>
        public override int TargetScore()
        {
            return this.NumberOfSlots;
        }

        /// <summary>
        /// Accepts a sequence only if it holds exactly NumberOfTargets sky objects with
        /// all-different names; pauses and null slots are ignored. With NumberOfTargets 3, targets
        /// named A, B, A fail the name test.
        /// </summary>
        public bool Valid(SlottableItem[] sequence)
        {
            bool isValid = true;

            var sequenceContent = sequence.ToList().Where(x => x is SkyObject);
            if (sequenceContent.Count() != this.NumberOfTargets)
                isValid = false;

            if (sequenceContent.Select(x => ((SkyObject)x).Name).Distinct().Count() != this.NumberOfTargets)
                isValid = false;

            return isValid;
        }

        public override bool Valid()
        {
            return Valid((SlottableItem[])this.Sequence);
        }

        public override bool IsPerfect()
        {
            return this.Evaluate() == ((SlottableItem[])this.Sequence).Length;
        }

        /// <summary>
        /// Sums the time up to the last target: Interval per target and Pause per pause, stopping
        /// once NumberOfTargets targets are counted, so trailing pauses add nothing. With Interval
        /// 600 and Pause 300, [P, A, P, B, P] with two targets gives 300 + 600 + 300 + 600 = 1800.
        /// </summary>
        public override int Fit()
        {
            int score = 0;
            for (int i = 0, j = 0; i < this.NumberOfTargets && j < ((SlottableItem[])this.Sequence).Length; j++)
            {
                var item = ((SlottableItem[])this.Sequence)[j];
                if (item is SkyObject)
                {
                    score += Interval;
                    i++;
                }
                else if (item is Pause)
                {
                    score += Pause;
                }
            }
            return score;
        }

        /// <summary>
        /// The score counts every pause plus each target above MinAlt at the moment it starts; time
        /// is a running clock from RefTime.
        /// </summary>
        public override int Evaluate()
        {
            int score = 0;
            DateTime time = this.RefTime;

            foreach (SlottableItem item in (SlottableItem[])this.Sequence)
            {
                if (item is SkyObject)
                {
                    if (((SkyObject)item).IsAboveAltAtTime(time, Interval, Latitude, Longitude, MinAlt, this.hemisphere))
                    {
                        score++;
                    }
                    // The clock advances for every target, scored or not, so later slots see their
                    // real start time.
                    time = time.AddSeconds(Interval);
                    
                }
                else if (item is Pause)
                {
                    score++;
                    time = time.AddSeconds(Pause);
                }
            }
            return score;
        }

        public override Chromosome Reproduce(Chromosome otherGene)
        {
            // Next(0, 100) draws 0 to 99, compared with the probability scaled to percent.
            if (new Random().Next(0, 100) <= FertilityProbability * 100)
            {
                var baby = this.CrossOver(otherGene);
                if (baby != null)
                    return baby;
                else
                {
                    // No valid child, so the offspring is a copy of this chromosome.
                    Chromosome clone = this.Mitosis();
                    // Array.Clone gives a new array that still refers to the same item objects.
                    clone.Sequence = ((SlottableItem[])this.Sequence).Clone();
                    return clone;
                }
            }
            else
            {
                return null;
            }
        }

        public override Chromosome CrossOver(Chromosome otherGene)
        {
            if (new Random().Next(0, 100) <= CrossOverProbability * 100)
            {
                SlottableItem[] mySequenceArray = (SlottableItem[])this.Sequence;
                SlottableItem[] otherSequenceArray = (SlottableItem[])otherGene.Sequence;
                // The upper bound is exclusive, so the break point lies between 0 and Length - 2
                // and the child takes at least its last two slots from the other parent. With 6
                // slots and break point 2, slots 0 and 1 come from this parent and 2 to 5 from the
                // other.
                int breakPoint = new Random().Next(0, mySequenceArray.Length - 1);
                SlottableItem[] newSeq = new SlottableItem[mySequenceArray.Length];
                Array.Copy(mySequenceArray, 0, newSeq, 0, breakPoint);
                Array.Copy(otherSequenceArray, breakPoint, newSeq, breakPoint, mySequenceArray.Length - breakPoint);

                // Joining two halves can repeat or lose targets, so the child is kept only if it
                // passes Valid; otherwise null is returned.
                if (Valid(newSeq))
                {
                    Chromosome child = this.Mitosis();
                    child.Sequence = newSeq;
                    return child;
                }

            }
            return null;
        }

        public override void Mutate()
        {
            SlottableItem[] newSeqArray = (SlottableItem[])this.Sequence;
            // One generator for all draws: back-to-back instances can share a clock seed.
            Random random = new Random();
            if (random.Next(0, 100) <= MutationProbability * 100)
            {
                // Both indexes may be equal, which leaves the order unchanged.
                int idx1 = random.Next(0, newSeqArray.Length);
                int idx2 = random.Next(0, newSeqArray.Length);

                var t = newSeqArray[idx1];
                var t2 = newSeqArray[idx2];

                newSeqArray[idx1] = t2;
                newSeqArray[idx2] = t;

                // A swap only reorders items, so the target count and names stay as they were.
                if (Valid(newSeqArray))
                {
                    this.Sequence = newSeqArray;
                }
            }
        }

        public override void Generate(SourceData sourceData, bool generateSequence = false)
        {
            this.Latitude = (double)sourceData.GetData("Latitude");
            this.Longitude = (double)sourceData.GetData("Longitude");
            this.RefTime = (DateTime)sourceData.GetData("RefTime");
            // The stored double is truncated, so 25.7 becomes 25.
            this.MinAlt = (int)((double)sourceData.GetData("MinAlt"));
            // One target's time in seconds: 60-second exposures, 5 exposures and 30 overhead give
            // 60 * 5 + 30 = 330.
            this.Interval = ((int)sourceData.GetData("Exposure") * (int)sourceData.GetData("NumberOfExposures")) + (int)sourceData.GetData("ExposureOverhead");
            this.Pause = (int)sourceData.GetData("Pause");

            this.NumberOfSlots = (int)sourceData.GetData("AvailableSlots");

            this.hemisphere = (Hemisphere)sourceData.GetData("Hemisphere");

            if (generateSequence)
            {
                bool isValid = false;
                int generationAttempt = 0;
                Random randomNumberGenerator = new Random();
                // Tries up to 500 random layouts; if none passes Valid, Sequence keeps the last
                // attempt.
                while (!isValid && generationAttempt < _MaxGenerationAttempts)
                {
                    List<DataGridViewRow> selectedRows = (List<DataGridViewRow>)sourceData.GetData("SelectedRows");
                    List<SkyObject> skyObjectsData = (List<SkyObject>)sourceData.GetData("SNData");
                    this.NumberOfTargets = selectedRows.Count;
                    this.Sequence = new SlottableItem[this.NumberOfSlots];

                    //Copy valid targets into sequence
                    try
                    {
                        // Each selected row's target, matched by its Name cell, goes into a random
                        // slot; First throws if nothing matches, and the catch lets the next
                        // attempt run.
                        for (int i = 0; i < selectedRows.Count; i++)
                        {
                            // Two targets can draw the same slot and the later one overwrites the
                            // first, leaving too few targets, so Valid rejects the layout and the
                            // loop retries.
                            int idx = randomNumberGenerator.Next(0, ((SlottableItem[])this.Sequence).Length);

                            ((SlottableItem[])this.Sequence)[idx] = skyObjectsData.Where(x => x.Name.Equals(selectedRows[i].Cells["Name"].Value)).First();
                        }

                        // Every slot still empty becomes a Pause, so a finished layout has no null
                        // entries.
                        for (int i = 0; i < ((SlottableItem[])this.Sequence).Length; i++)
                        {
                            if (((SlottableItem[])this.Sequence)[i] == null)
                                ((SlottableItem[])this.Sequence)[i] = new Pause();
                        }

                        // test validity
                        if (Valid((SlottableItem[])this.Sequence))
                            isValid = true;
                    }
                    catch(Exception)
                    {

                    }

                    generationAttempt++;
                }
            }
        }

        /// <summary>
        /// Copies every setting into a new chromosome whose array has NumberOfSlots empty slots;
        /// the caller then assigns Sequence.
        /// </summary>
        public override Chromosome Mitosis()
        {
            return new SequenceChromosome(this.NumberOfSlots)
            {
                Latitude = this.Latitude,
                Longitude = this.Longitude,
                RefTime = this.RefTime,
                Interval = this.Interval,
                Pause = this.Pause,
                MinAlt = this.MinAlt,
                NumberOfSlots = this.NumberOfSlots,
                NumberOfTargets = this.NumberOfTargets,
                hemisphere = this.hemisphere
            };
        }

        /// <summary>
        /// Lists slots in order, separated by commas, showing a target's name or "P" for anything
        /// else, such as "P, A, B".
        /// </summary>
        public override string Display()
        {
            string seq = "";
            foreach (SlottableItem value in (SlottableItem[])this.Sequence)
            {
                if (!string.IsNullOrEmpty(seq))
                    seq += ", ";

                if (value is SkyObject)
                    seq += ((SkyObject)value).Name;
                else
                    seq += "P";
            }

            return seq;
        }
    }
}
