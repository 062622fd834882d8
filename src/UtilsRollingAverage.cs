/*
 * Keeps fixed-size rolling averages of floats and Vector3s in a ring buffer with a running total,
 * holding the newest ignoreLast samples back from the average. Start fills every slot with one
 * value. Add overwrites the oldest slot and moves one held-back sample into the total. ignoreLast
 * must be less than the sample count for Average to divide by a positive number.
 */
using UnityEngine;

public class UtilsRollingAverage {

    public class RAFloat {
        private float[] samples;
        private float total;
        private int index;
        private int ignoreLast;
        public RAFloat(int numSamples, int ignoreLast) {
            this.ignoreLast = ignoreLast;
            samples = new float[numSamples];
            index = 0;
        }
        public int Count { get {return samples.Length;}}
        public void Start(float v) {
            for (int i = 0 ; i < samples.Length ; ++i) {
                samples[i] = v;
            }
            total = v * (samples.Length - ignoreLast);
        }
        public float Average {get{return total / (samples.Length - ignoreLast);}}

        public void Add(float v) {
            // Example with 4 samples, ignoreLast 1, started at 0: Add(8) drops the oldest 0,
            // stores 8 and adds the slot one behind, still 0, so Average stays 0; the next Add
            // brings the 8 in, giving 8/3.
            total -= samples[index];
            samples[index] = v;
            int readHistory = index - ignoreLast;
            if (readHistory < 0) {
                readHistory += samples.Length;
            }
            total += samples[readHistory];
            ++index;
            if (index >= samples.Length) {
                index = 0;
            }
        }

        public override string ToString() {
            string v = Average.ToString();
            // Lists the average, then the samples from newest to oldest.
            for (int i = 1 ; i <= samples.Length ; ++i) {
                int j = (index - i);
                while (j < 0) {
                    j += samples.Length;
                }
                v = v + ", " + samples[j];
            }
            return v;
        }
    }

    public class RAVector3 {
        private Vector3[] samples;
        private Vector3 total;
        private int index;
        private int ignoreLast;
        public RAVector3(int numSamples, int ignoreLast) {
            this.ignoreLast = ignoreLast;
            samples = new Vector3[numSamples];
            index = 0;
        }

        public void Start(Vector3 v) {
            for (int i = 0 ; i < samples.Length ; ++i) {
                samples[i] = v;
            }
            total = v * (samples.Length - ignoreLast);
        }
        public Vector3 Average {get{return total / (samples.Length - ignoreLast);}}
        
        public void Add(Vector3 v) {
            total -= samples[index];
            samples[index] = v;
            int readHistory = index - ignoreLast;
            if (readHistory < 0) {
                readHistory += samples.Length;
            }
            total += samples[readHistory];
            ++index;
            if (index >= samples.Length) {
                index = 0;
            }
        }
    }
}
