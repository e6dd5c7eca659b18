using System;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// What a view is opened on: the entity type and id, the edit mode and any further
    /// parameters. The parameter array is kept as given, so a caller may change an entry in place
    /// before the view opens.
    /// </summary>
    public class EntityInfo
    {
        public static readonly EntityInfo Empty = new EntityInfo();

        public EntityInfo(params object[] additionalSelectParameters)
            : this(null, null, EditMode.Unspecified, additionalSelectParameters)
        {
        }

        public EntityInfo(EditMode editMode, params object[] additionalSelectParameters)
            : this(null, null, editMode, additionalSelectParameters)
        {
        }

        public EntityInfo(Type entityType, object entityId, params object[] additionalSelectParameters)
            : this(entityType, entityId, EditMode.Unspecified, additionalSelectParameters)
        {
        }

        public EntityInfo(Type entityType, object entityId, EditMode editMode, params object[] additionalSelectParameters)
        {
            EntityType = entityType;
            EntityId = entityId;
            EditMode = editMode;
            Parameters = additionalSelectParameters;
        }

        public Type EntityType { get; }

        public object EntityId { get; }

        public EditMode EditMode { get; }

        public object[] Parameters { get; }
    }
}
