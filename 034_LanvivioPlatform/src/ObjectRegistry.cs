/*
 * Keeps business objects in numbered regions and gives each an ObjectId made of a region number
 * and a slot index, so an id can later be turned back into its object. One lazily created registry
 * holds a dictionary of regions. Region 0 holds users, and NextRegionId hands out other region
 * numbers from 1 upward. Each Region is a list whose slot 0 holds null, so an object's index
 * equals its list position and find reads it directly. registerUser reuses the id of a cached user
 * whose name matches case-insensitively instead of registering the user again.
 */
using System.Collections.Generic;
using System;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Platform
{
    public class ObjectRegistry
    {
        public static ObjectRegistry instance;

        private Dictionary<long, Region> regions;

        private const long USER_REGION = 0;

        public static ObjectRegistry getInstance()
        {
            if (instance == null)
            {
                instance = new ObjectRegistry();
            }
            return instance;
        }

      /// <summary>
      /// The next getInstance then builds an empty registry. Objects that already have ids keep
      /// them, but the new regions no longer hold those objects.
      /// </summary>
      public static void ClearRegistry()
        {
            instance = null;
        }
      private long maxRegionId = 1;
        private ObjectRegistry()
        {
            regions = new Dictionary<long, Region>();
        }


        /// <summary>
        /// Returns the current value, then increments it. The first read gives 1 and the next gives
        /// 2, which keeps region 0 free for users.
        /// </summary>
        public long NextRegionId
        { get { return maxRegionId++; } }


        public ObjectId registerUser(User user)
        {
            AbstractBusinessObject cachedUserByName =  null;
            Region userRegion = null;
            regions.TryGetValue(USER_REGION, out userRegion);
            if (userRegion != null)
            {
                cachedUserByName= userRegion.findUserByName(user.Name);
            }
            // On a match, the cached user's id is copied onto the given user and returned, and the
            // given user object itself is not added.
            if (cachedUserByName != null)
            {
                user.Id = cachedUserByName.Id;
                return cachedUserByName.Id;
            }
            return register(0, user);
        }

        public User findUser(string userName)
        {
            User user = null;
            if (userName == null || userName == string.Empty)
            {
                return user;
            }
            Region userRegion = null;
            regions.TryGetValue(USER_REGION, out userRegion);
            if (userRegion != null)
            {
                user = (User)userRegion.findUserByName(userName);
            }
            return user;
        }
        /// <summary>
        /// check ObjectRegistry contains
        /// </summary>
        /// <param name="obj">workspaceObject</param>
        /// <returns></returns>
        public bool isRegistered(AbstractBusinessObject obj)
        {
            bool isRegistered = false;
            ObjectId objectId = obj.Id;
            // A null id, or a region that was never created, counts as not registered. Index 0
            // finds the null placeholder, so it also counts as not registered.
            if (objectId != null && regions.ContainsKey(objectId.WorkspaceId))
            {
                isRegistered = (regions[objectId.WorkspaceId].find(objectId.Index) != null);
            }
            return isRegistered;
        }

        /// <summary>
        /// Clean up the WorkspaceId Region object by preserving first 2 objects (user and null).
        /// </summary>
        /// <param name="workspaceObject"></param>
        /// <returns></returns>
        public bool CleanUpRegion(AbstractBusinessObject workspaceObject)
        {
            bool isCleanedUp = false;
            if (regions.ContainsKey(workspaceObject.Id.WorkspaceId))
            {
                isCleanedUp = regions[workspaceObject.Id.WorkspaceId].CleanUp();
            }
            return isCleanedUp;
        }

        /// <summary>
        /// Creates a missing region on first use and overwrites the object's Id with the new
        /// ObjectId. For example, the first object put in a fresh region 5 gets (5, 1).
        /// </summary>
        public ObjectId register(long regionId, AbstractBusinessObject obj)
        {
            Region region;
            try
            {
                region = regions[regionId];
            }
            catch (KeyNotFoundException ex)
            {
                region = new Region();
                regions[regionId] = region;
            }
            long index = region.register(obj);
            ObjectId objId = new ObjectId(regionId, index);
            obj.Id = objId;
            return objId;
        }

        public AbstractBusinessObject find(ObjectId id)
        {
            AbstractBusinessObject ret = null;
            if (id == null)
            {
                return ret;
            }
            // An id whose region does not exist makes the dictionary indexer throw
            // KeyNotFoundException instead of returning null.
            Region region = regions[id.WorkspaceId];
            if (region != null)
            {
                ret = region.find(id.Index);
            }
            return ret;
        }
    }


    class Region
    {
        /// <summary>
        /// Always equals objects.Count. The constructor sets 1 beside the single null entry,
        /// register adds one for each object, and CleanUp sets 2 after cutting the list to two
        /// entries.
        /// </summary>
        int currentIndex;

        List<AbstractBusinessObject> objects;

        public Region()
        {
            currentIndex = 1;
            objects = new List<AbstractBusinessObject>();
            objects.Add(null);
        }

        public long register(AbstractBusinessObject obj)
        {
            objects.Add(obj);
            return currentIndex++;
        }

        public AbstractBusinessObject find(long index)
        {
            if (index > int.MaxValue)
            {
                throw new Exception("Long value is greater than max value of Int32.");
            }
            int objectCacheIndex = (int)index;
            // A negative index, or one at or past the end of the list, makes the List indexer
            // throw ArgumentOutOfRangeException.
            return objects[(int)(objectCacheIndex)];
        }

        /// <summary>
        /// Clean up the region object cache by preserving first 2 objects (user and null) by removing remaining objects
        /// </summary>
        /// <returns></returns>
        public bool CleanUp()
        {
            bool isCleanedUp = true;
            try
            {
                if (objects != null && objects.Count > 2)
                {
                    // Keeps slots 0 and 1 and resets the counter, so the next register returns 2.
                    // For example, [null, u, a, b] becomes [null, u], and the next object gets
                    // index 2.
                    objects.RemoveRange(2, objects.Count - 2);
                    currentIndex = 2;
                }
            }
            catch (Exception exception)
            {
                isCleanedUp = false;
            }
            return isCleanedUp;
        }

         public AbstractBusinessObject findUserByName(string userName)
        {
             AbstractBusinessObject userWithName = null;
              if (userName == null || userName.Equals(string.Empty))
              {
                  return userWithName;
              }
                // Scans every slot without stopping at a match, so the last user with the name
                // wins. The as cast skips the null placeholder and non-User objects. Names are
                // compared after ToLower, so "abc" matches "ABC".
                foreach (AbstractBusinessObject abstractUser in objects)
                {
                    User largeUser = abstractUser as User;
                    if (largeUser != null)
                    {
                        if (largeUser.Name.ToLower().Equals(userName.ToLower()) )
                        {
                            userWithName =  abstractUser;
                        }
                    }
                }
                return userWithName;
        }

    }
}
