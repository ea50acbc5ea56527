/*
 * Contract: show a dialog config, reporting completion via a callback.
 */
using System;

namespace Assets.CodeBase.Infrastructure.Services.DialogSystem
{
    public interface IDialogManager : IService
    {
        void ShowDialog(DialogConfig dialogConfig, Action onComplete);
    }
}
