/*
 * An asset holding one dialog's replicas in order; DialogManager shows them by index and records
 * completion by the asset's name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.DialogSystem
{
    [CreateAssetMenu(menuName = "Configs/DialogConfig", fileName = "DialogConfig")]
    public class DialogConfig : ScriptableObject
    {
        public List<ReplicContent> Replics;
    }
}
