/*
 * Publishes a source entity and a local contact entity as the current scope on the calling thread
 * through ThreadContext, where later code on that thread reads them through Current. Disposing it
 * puts back the scope that was current before.
 */
using alnevan.galnelio.threading;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.task
{
    public class CreateTaskContextScope : ThreadContext<CreateTaskContextScope>
    {
        #region PUBLIC PROPERTIES
        public Entity SourceEntity { get; protected set; }
        public Entity LocalContactEntity { get; protected set; }
        #endregion PUBLIC PROPERTIES

        #region Create Task Context Scope
        /// <summary>
        /// Always passes useThreadStatic true, so every new scope is linked to the previous one and
        /// made current.
        /// </summary>
        public CreateTaskContextScope(Entity sourceEntity, Entity localContactEntity)
            :base(useThreadStatic:true)
        {
            SourceEntity = sourceEntity;
            LocalContactEntity = localContactEntity;
        }

        public Entity GetSourceEntity()
        {
            return SourceEntity;
        }
        public Entity GetLocalContactEntity()
        {
            return LocalContactEntity;
        }
        #endregion Create Task Context Scope
    }
}
