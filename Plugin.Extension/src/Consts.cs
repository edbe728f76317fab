namespace Plugin.Extension
{
    /// <summary>
    /// These are compile-time constants, so their values are copied into every assembly that
    /// references them. Those assemblies must be rebuilt after any change.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// id системного модуля плагина (= id лицензии плагина)
        /// </summary>
        public const int PluginLicenseModuleId = 21016318;
        
        /// <summary>
        /// ПИН-код пользователя айко
        /// </summary>
        public const string IikoUserPin = "<IIKO_USER_PIN>";

        /// <summary>
        /// Строка для инициализации сервиса мониторинга ошибок Sentry
        /// </summary>
        public const string SentryDsn = "https://<SENTRY_KEY>@sentry.example/65";

        /// <summary>
        /// Url сервера ELK (сервис сбора и анализа логов)
        /// </summary>
        public const string ElkUrl = "https://elk.example";

        /// <summary>
        /// Версия клиентского проекта
        /// </summary>
        public const string ReleaseVersion = "0.1.7";

        /// <summary>
        /// Тип запуска клиентского проекта
        /// </summary>

        public const string ReleaseType = "dev";
        /// <summary>
        /// Название проекта для специального shor-файла для директории проекта
        /// </summary>
        public const string ProjectName = "iiko-alrotra";

        /// <summary>
        /// Название источника ошибок - для фильтрации в Kibana
        /// </summary>
        public const string SourceName = "plugin";

        /// <summary>
        /// Название плагина для поиска в базе
        /// </summary>
        public const string PluginName = "AlroTra";
    }
}
