/*
 * Configures log4net's root logger with a size-rolling file appender and hands out loggers by
 * object, type or name. The static constructor runs before any member is first used. It installs
 * the default OSPro.log setup only when the root has no appenders yet, so an earlier configuration
 * is kept. Init_log4net can be called again to switch files, since it removes every root appender
 * first.
 */
using System;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using TsShareNet;
using log4net;
using log4net.Config;
using log4net.Core;

namespace AnalyzerInterface
{
    public static class LogHelper
    {
        public static int AppendersCount
        {
            get { return ((Hierarchy)LogManager.GetRepository()).Root.Appenders.Count; }
        }

        static LogHelper()
        {
            if (AppendersCount == 0)
                Init_log4net("OSPro.log");
        }

        public static void Init_log4net(string LogFile)
        {
            ((Hierarchy)LogManager.GetRepository()).Root.RemoveAllAppenders();
            // The file sits in the company-settings folder and rolls at 1000KB, keeping up to ten
            // backups; both the appender threshold and the root level drop anything below Info.
            var log = new RollingFileAppender
            {
                File = string.Format("{0}\\{1}", QuadaRoEnvironment.GetFolderPath(SpecialFolder.CompanySettings) , LogFile),
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 10,
                MaximumFileSize = "1000KB",
                StaticLogFileName = true,
                Threshold = Level.Info,
                DatePattern = "yyyy-MM",
                Layout = new PatternLayout("%date %-5level [%thread] %.30logger{1} - %message%newline")
            };
            BasicConfigurator.Configure(log);
            log.ActivateOptions();
            ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Info;
        }

        public static ILog For(object LoggedObject)
        {
            return LoggedObject == null ? For((Type)null) : For(LoggedObject.GetType());
        }

        public static ILog For(Type ObjectType)
        {
            return ObjectType == null ? LogManager.GetLogger(string.Empty) : LogManager.GetLogger(ObjectType);
        }

        public static ILog GetLogger(string logger)
        {
            return LogManager.GetLogger(logger);
        }        
    }
}
