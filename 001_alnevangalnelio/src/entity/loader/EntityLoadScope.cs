using System;
using System.Collections.Generic;

namespace alnevan.galnelio.entity.loader
{
    // Entity Load Scoping
    // 	 - _entityToReference
    //		(Entity -> RefId)
    //   - _referenceToEntity
    //      (RefId -> Entity)

    public class EntityLoadScope : IDisposable
    {
        private bool disposed = false;

        /// <summary>
        /// ThreadStatic fields start null on each thread and take no initializers, hence the lazy
        /// creation in the constructor.
        /// </summary>
        [ThreadStatic]
        private static IDictionary<Entity, int> _entityToReference;
        [ThreadStatic]
        private static IDictionary<int, Entity> _referenceToEntity;
        [ThreadStatic]
        private static EntityLoadScope _current;

        private EntityLoadScope _previous;

        public static EntityLoadScope Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Scopes must be disposed in reverse order of creation; disposing out of order restores
        /// the wrong previous scope.
        /// </summary>
        public EntityLoadScope()
        {
            // push the previous instance on the stack
            _previous = _current;
            // switch to this instance
            _current = this;

            if (_entityToReference == null)
            {
                _entityToReference = new Dictionary<Entity, int>();
            }
            if (_referenceToEntity == null)
            {
                _referenceToEntity = new Dictionary<int, Entity>();
            }

        }

        #region IDisposable methods

        public void Dispose()
        {
            // first we need to pop ourselves from the stack
            if (!disposed)
            {
                // A second Dispose does nothing because of the disposed flag, so the stack is
                // never popped twice.
                _current = _previous;

                // if stack is empty, tie up the loose ends
                if (_current == null)
                {
                    _referenceToEntity.Clear();
                    _referenceToEntity = null;

                    _entityToReference.Clear();
                    _entityToReference = null;
                }

                disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Tells whether the scope already holds an entity for the
        /// reference id of <paramref name="entity"/>.
        /// </summary>
        /// <param name="entity"></param>		
        public bool HaveReferenceToEntity(Entity entity)
        {
            return (entity.ReferenceId > 0 && _referenceToEntity.ContainsKey(entity.ReferenceId));
        }

        public Entity GetReferenceToEntity(Entity entity)
        {
            if (!HaveReferenceToEntity(entity))
            {
                throw new ArgumentException("no reference entity found for entity");
            }
            return _referenceToEntity[entity.ReferenceId];
        }

        public void AddIfReferenced(Entity entity)
        {
            if (entity.ReferenceId > 0)
            {
                // Dictionary.Add throws on a repeated ReferenceId; callers check
                // HaveReferenceToEntity first.
                _referenceToEntity.Add(entity.ReferenceId, entity);
            }
        }

        /// <summary>
        /// Tells whether the scope has already assigned a reference id
        /// to <paramref name="entity"/>.
        /// </summary>
        /// <param name="entity"></param>
        public bool HaveReferenceId(Entity entity)
        {
            return _entityToReference.ContainsKey(entity);
        }

        public int GetReferenceId(Entity entity)
        {
            if (!HaveReferenceId(entity))
            {
                throw new ArgumentException("no entity to reference");
            }
            return _entityToReference[entity];
        }

        /// <summary>
        /// Ids run 1, 2, 3 in write order, e.g. the third new entity gets 3; writing the same
        /// entity twice without HaveReferenceId throws on Add.
        /// </summary>
        public void CreateReferenceId(Entity entity)
        {
            int referenceId = _entityToReference.Count + 1;
            entity.ReferenceId = referenceId;
            _entityToReference.Add(entity, referenceId);
        }
        #endregion
    }
}
