using System;
using System.Collections.Concurrent;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// Makes the form of a view: the one registered for its type, or else the generic view form.
    /// </summary>
    public class BaseViewFormLoader
    {
        private static readonly ConcurrentDictionary<UIViewType, Func<EntityInfo, ViewForm>> ViewForms = new ConcurrentDictionary<UIViewType, Func<EntityInfo, ViewForm>>();

        internal static void Register(UIViewType viewType, Func<EntityInfo, ViewForm> createViewForm)
        {
            ViewForms[viewType] = createViewForm;
        }

        public ViewForm CreateViewForm(UIViewType viewType, EntityInfo entityInfo)
        {
            return ViewForms.TryGetValue(viewType, out var createViewForm)
                ? createViewForm(entityInfo ?? EntityInfo.Empty)
                : new ViewForm(viewType, entityInfo ?? EntityInfo.Empty);
        }
    }
}
