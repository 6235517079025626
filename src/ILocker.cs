using System;
using System.IO;

namespace Think
{
    /// <summary>
    /// 授权接口
    /// </summary>
    public interface ILocker
    {
        /// <summary>
        /// 创建对象实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="args"></param>
        /// <returns></returns>
        T Create<T>(params object[] args);

        /// <summary>
        /// 获取设备标识
        /// </summary>
        /// <returns></returns>
        string GetDeviceId();

        /// <summary>
        /// 获取设备授权信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="allowExceptions"></param>
        /// <param name="package"></param>
        /// <returns></returns>
        System.ComponentModel.License GetDeviceLicense(string deviceId, bool allowExceptions = false, string package = null);

        /// <summary>
        /// 心跳间隔
        /// </summary>
        /// <param name="hartBeat">服务器心跳</param>
        /// <param name="hartBeatInterval"></param>
        void StartHartBeat(Action hartBeat, int hartBeatInterval);

        /// <summary>
        /// 参数授权使用
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="output">消息出口</param>
        /// <returns></returns>
        bool Arguments(string[] args, TextWriter output);
    }
}
