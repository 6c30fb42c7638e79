/*
 * Base class for running an external mesher process for one build configuration. RunProcessAsync
 * calls PrepareProcessInfo, which first runs the subclass's Setup. It then copies the body file,
 * layer thickness and accuracy into the labelled properties, and asks the subclass for the
 * argument string. The mesher's exit code alone decides success.
 */
using System.Diagnostics;

namespace Masters.Additive
{
    public abstract class AdditiveGrowthMethod
    {
        [ArgumentRepresentation("--Input:BodyFile=")]
        public string BodyFileName { get; private set; }
        [ArgumentRepresentation("--Meshing:ElementSize=")]
        public double ElementSize { get; private set; }
        [ArgumentRepresentation("--Meshing:Eps=")]
        public double Epsilon { get; private set; }
        protected string pathToMesher = @"C:\Users\devuser\source\repos\VolumeMeshingSolution\STLMesher\bin\Debug\net8.0\STLMesher.exe";

        protected abstract void Setup(AdditiveMasterConfig config);
        public async Task<bool> RunProcessAsync(AdditiveMasterConfig config)
        {
            using var process = new Process();
            var processStartingInfo = PrepareProcessInfo(config);

            processStartingInfo.RedirectStandardError = true;

            process.StartInfo = processStartingInfo;
            process.Start();

            // Standard error is read while the process runs, because a process that fills the pipe
            // buffer would block if reading waited until exit. The text is collected, but only the
            // exit code sets the result.
            var errorReading = process.StandardError.ReadToEndAsync();
            await process.WaitForExitAsync();
            var output = await errorReading;

            return process.ExitCode == 0;
        }

        private ProcessStartInfo PrepareProcessInfo(AdditiveMasterConfig config)
        {
            Setup(config);
            BodyFileName = config.BodyFilePath;
            ElementSize = config.LayerThickness;      
            Epsilon = config.Accuracy;

            var processInfo = new ProcessStartInfo
            {
                FileName = pathToMesher,
                Arguments = BuildArguments()
            };

            return processInfo;
        }

        protected abstract string BuildArguments();
    }
}
