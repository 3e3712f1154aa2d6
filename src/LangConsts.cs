namespace ZennoRix.Tools
{
    /// <summary>
    /// Keys of the texts in the update form's resources
    /// </summary>
    public static class LangConsts
    {
        public const string UPD_FORM_QUESTION = "UPD_FORM_QUESTION";//вопрос об обновлении
        public const string UPD_FORM_TTL = "UPD_FORM_TTL";//заголовок вопроса
    }
}
