// Stand-in for the outside logging library: ILogWrapper and NLogWrapper hand on to NLog.
using System;
using NLog;

namespace mio.Common.Core.Logging
{
    public interface ILogWrapper
    {
        void Info(string message);

        void Debug(string message);

        void Error(Exception exception, string message);
    }
}

namespace mio.Common.Logging.NLog
{
    public class NLogWrapper : mio.Common.Core.Logging.ILogWrapper
    {
        private readonly Logger _logger = LogManager.GetLogger("InformationCollector");

        public void Info(string message) => _logger.Info(message);

        public void Debug(string message) => _logger.Debug(message);

        public void Error(Exception exception, string message) => _logger.Error(exception, message);
    }
}
