using System;
using System.Resources;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace ZennoRix.Tools
{
    /// <summary>
    /// Менеджер для проверки необходимости обновления релиза
    /// </summary>
    public class UpdReleaseManager
    {
        #region поля
        private DateTime activationDate;
        private DateTime updateDate;
        private TimeSpan postponePeriod;//срок жизни отсроченного обновления
        /// <summary>
        /// Compared first in UpdReleaseNeeded, where a match returns it unchanged so the update
        /// check is skipped.
        /// </summary>
        private int knownTime;//на основании данного заранее известного сервером unix времени будет приниматься решение о начале выполнения новой программы
        private UpdateForm updForm;///форма обновления
        #endregion
        #region Свойоства
        /// <summary>
        /// Возвращает форму обновления
        /// </summary>
        public UpdateForm GetUpdForm
        {
            get { return updForm; }
        }
        #endregion
        #region методы
        public UpdReleaseManager(Assembly calling_ass)
        {
            updForm = new UpdateForm(calling_ass);
            // Both the upper limit for an accepted postponed date and the length of each
            // postponement.
            postponePeriod = new TimeSpan(3, 0, 0, 0);//3 дня
            activationDate = new DateTime(2017, 1, 12);//12 января 2017 года
            knownTime = 606224633;
        }
        /// <summary>
        /// Проверяет необходимость обновления.
        /// Если обновление необходиммо возвращает значение отличное от заранее известного клиентскам ПО,
        /// а иначе возвращает исходное значение
        /// </summary>
        public int UpdReleaseNeeded(DateTime a_currDT, int remTime)
        {
            if (remTime == knownTime)
                return remTime;

            // Before the activation date nothing is asked and remTime is returned unchanged.
            if (a_currDT >= activationDate)
            {
                if (remTime > 0)
                {
                    // remTime is read as Unix seconds; a postponed date more than three days past
                    // the current clock counts as stale and the update becomes due now.
                    updateDate = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(remTime);
                    if (updateDate > DateTime.Now.Add(postponePeriod))
                        updateDate = a_currDT;//отложенное обновление устарело
                }
                else
                    updateDate = a_currDT;

                if (a_currDT >= updateDate)
                {
                    // Yes returns the due time itself, No returns that time plus three days, which
                    // the caller passes back as remTime next time.
                    if (MessageBox.Show(updForm.GetRM.GetString(LangConsts.UPD_FORM_QUESTION, Thread.CurrentThread.CurrentCulture),
                        updForm.GetRM.GetString(LangConsts.UPD_FORM_TTL, Thread.CurrentThread.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        ShowUpdForm();
                        return convDTToInt(updateDate);
                    }
                    return convDTToInt(updateDate.Add(postponePeriod));//перенести обновление на 3 дня
                }
            }
            return remTime;
        }
        private void ShowUpdForm()
        {
            updForm.Show();
        }
        /// <summary>
        /// Seconds since the Unix epoch, rounded down and cast to int.
        /// </summary>
        private int convDTToInt(DateTime date)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return (int)Math.Floor((date - epoch).TotalSeconds);
        }
        #endregion
    }
}
