namespace BraveLor
{
    public partial class OptimizePanel
    {
        // The delegates the workers post to the dispatcher: a file found or cleaned, with or
        // without its folder name, and a step with only a number.
        private delegate void FileUpdate(int i, string file, int pro, int pro1, int filecount, double size);
        private delegate void NamedFileUpdate(int i, string file, string f1, int pro, int pro1, int filecount, double size);
        private delegate void StepUpdate(int i);

        // One row of the result list (filelode).
        public class Test
        {
            public string filename { get; set; }
            public string totalfile { get; set; }
            public string usedfile { get; set; }
        }
    }
}
