namespace AddIn.Core
{
    /// <summary>
    /// The application's frame; it holds the one service collection that every window asks.
    /// </summary>
    public static class AppFrame
    {
        private static readonly ServiceCollection _serviceCollection = new ServiceCollection();

        public static ServiceCollection GetServiceCollection()
        {
            return _serviceCollection;
        }
    }
}
