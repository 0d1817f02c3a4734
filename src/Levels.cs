/*
 * Holds level data: a manager with a replaceable list of levels, and a level that records its
 * kind, its harmful and helpful object lists, and its start and end objects.
 */
using System.Collections.Generic;
using UWBGL_XNA_Lib13;

namespace Trace360 {
    public class LevelManager {
        /// <summary>
        /// Starts empty; the setter replaces the whole list, not its contents.
        /// </summary>
        private List<Level> levels;

        public LevelManager() {
            this.levels = new List<Level>();
        }

        public List<Level> Levels {
            get {
                return this.levels;
            }
            set {
                this.levels = value;
            }
        }
    }

    public class SeaLevelOne {
        public SeaLevelOne() {

        }
    }

    public class Level {
        private enLevels menLevel;

        protected List<LevelObject> harmfulObjects;
        protected List<LevelObject> helpfulObjects;
        protected LevelObject endObject;
        protected LevelObject startObject;

        public enLevels MEnLevelType {
            get { return this.menLevel; }
            // Only code in this assembly can change a level's kind after construction.
            internal set { this.menLevel = value; }
        }

        /// <summary>
        /// Both constructors create empty lists so Draw works on a fresh level; start and end
        /// objects stay null until assigned, and this one marks the kind enUnknown.
        /// </summary>
        public Level() {
            this.harmfulObjects = new List<LevelObject>();
            this.helpfulObjects = new List<LevelObject>();
            this.MEnLevelType = enLevels.enUnknown;
        }

        public Level(enLevels enTheLevel) {
            this.harmfulObjects = new List<LevelObject>();
            this.helpfulObjects = new List<LevelObject>();
            this.MEnLevelType = enTheLevel;
        }

        public List<LevelObject> HarmfulObjects {
            get {
                return this.harmfulObjects;
            }
            // A list assigned here must not be null, since Draw iterates it without checking.
            set {
                this.harmfulObjects = value;
            }
        }

        public List<LevelObject> HelpfulObjects {
            get {
                return this.helpfulObjects;
            }
            set {
                this.helpfulObjects = value;
            }
        }

        public LevelObject StartObject {
            get {
                return this.startObject;
            }
            set {
                this.startObject = value;
            }
        }

        public LevelObject EndObject {
            get {
                return this.endObject;
            }
            set {
                this.endObject = value;
            }
        }

        /// <summary>
        /// Draws every harmful object, then every helpful object, at high detail; the start and end
        /// objects are not drawn here.
        /// </summary>
        public virtual void Draw(UWB_DrawHelper helper) {
            foreach (LevelObject obj in harmfulObjects) {
                obj.draw(eLevelofDetail.enHigh, helper);
            }
            foreach (LevelObject obj in helpfulObjects) {
                obj.draw(eLevelofDetail.enHigh, helper);
            }
        }
    }

} //namespace
