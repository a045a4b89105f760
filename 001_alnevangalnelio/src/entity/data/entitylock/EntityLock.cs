/*
 * Converts EntityLockStateEnum values to and from their string form through EnumHelper, acting as
 * the state loader for entity locks. CreateXml yields a plain string, and CreateFromXml parses one
 * back into the enum.
 */
using System;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.utility;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity.data.entitylock
{
    public class EntityLock : IEntityStateLoader<EntityLockStateEnum>
    {
        public EntityLock()
        {
            
        }

        /// <summary>
        /// CurrentState is separate storage; neither conversion method reads or writes it.
        /// </summary>
        private uint _currentState;
        public uint CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        public string CreateXml(EntityLockStateEnum instance)
        {
            String stateValue = string.Empty;

            stateValue = EnumHelper<EntityLockStateEnum>.ToString(instance);

            return stateValue;
        }

        public EntityLockStateEnum CreateFromXml(string value)
        {
            return EnumHelper<EntityLockStateEnum>.Parse(value);
        }
    }
}
