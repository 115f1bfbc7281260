#pragma warning disable CS0108

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// Unity stores only the SerializeField fields below. Phone numbers, emails, the photo-load
    /// flags and loadPhotoFunc are not kept, so a deserialized contact has no photo loader.
    /// </summary>
    [Serializable]
    public class Contact
    {
        #region Serialized properties

        /// <summary>
        /// Hidden in the Inspector but still serialized with the other fields.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private string id;
        [SerializeField]
        private string firstName;
        [SerializeField]
        private string middleName;
        [SerializeField]
        private string lastName;
        [SerializeField]
        private string company;
        [SerializeField]
        private DateTime birthday;
        [SerializeField]
        private Texture2D photo;

        #endregion

        #region Non-serialized properties

        /// <summary>
        /// Gets or sets the func to load the photo.
        /// </summary>
        /// <remarks>The function should return a Texture2D.</remarks>
        internal Func<Texture2D> loadPhotoFunc;

        #endregion

        #region Public APIs

        public string Id
        {
            get { return id; }
            internal set { id = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            internal set { firstName = value; }
        }

        public string MiddleName
        {
            get { return middleName; }
            internal set { middleName = value; }
        }

        public string LastName
        {
            get { return lastName; }
            internal set { lastName = value; }
        }

        public string Company
        {
            get { return company; }
            internal set { company = value; }
        }

        /// <summary>
        /// Gets the birthday (date part only), or 'null' if birthday information
        /// is not available.
        /// </summary>
        public DateTime? Birthday
        {
            get
            {
                // default(DateTime) marks a missing birthday, so a stored 0001-01-01 also reads
                // back as null.
                if (birthday == default(DateTime))
                    return null;
                return birthday;
            }
            internal set { 
                if(value != null) {
                    // Only the date is kept: 1990-05-04 13:20 is stored as 1990-05-04 00:00.
                    birthday = ((DateTime)value).Date;
                } else {
                    birthday = default(DateTime);
                }
            }
        }

        /// <summary>
        /// Gets the phone numbers.
        /// </summary>
        /// <remarks>The labels are unlocalized.</remarks>
        public KeyValuePair<string, string>[] PhoneNumbers
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the email addresses.
        /// </summary>
        /// <remarks>The labels are unlocalized.</remarks>
        public KeyValuePair<string, string>[] Emails
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the photo (thumbnail).
        /// </summary>
        /// <remarks>
        /// If photo hasn't been loaded, you need to call <see cref="LoadPhoto"/> in order to
        /// get the photo.
        /// </remarks>
        public Texture2D Photo
        {
            get { return photo; }
            internal set { photo = value; }
        }

        /// <summary>
        /// Indicates if the photo of this contact has been loaded into memory.
        /// </summary>
        public bool IsPhotoLoaded
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates if <see cref="LoadPhoto"/> has been called and is still running.
        /// </summary>
        public bool IsLoadingPhoto
        {
            get;
            private set;
        }

        /// <summary>
        /// Load the photo.
        /// </summary>
        public void LoadPhoto()
        {
            if (IsPhotoLoaded)
                return;

            if (IsLoadingPhoto)
                return;

            // The flag is cleared only after loadPhotoFunc returns. If it throws, IsLoadingPhoto
            // stays true and later calls return without loading.
            IsLoadingPhoto = true;
            // loadPhotoFunc must be assigned before this call.
            Photo = loadPhotoFunc();
            IsLoadingPhoto = false;
            // Set even when the loader returns null, so a null photo is not loaded again.
            IsPhotoLoaded = true;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendFormat("Contact {0} {1} {2}\n", FirstName, MiddleName, LastName);
            sb.AppendFormat("\t- ID={0}\n", Id);
            sb.AppendFormat("\t- Company={0}\n", Company);
            // Prints as yyyy-MM-dd, e.g. 1990-05-04, or null when missing.
            sb.AppendFormat("\t- Birthday={0}\n", (Birthday == null ? "null" : ((DateTime)Birthday).ToString("yyyy-MM-dd")));
            sb.AppendFormat("\t- PhoneNumbers={0}\n", DictionaryToString(PhoneNumbers));
            sb.AppendFormat("\t- Emails={0}\n", DictionaryToString(Emails));
            sb.AppendFormat("\t- Photo={0}\n", (Photo == null ? "null" : "<texture>"));

            return sb.ToString();
        }

        #endregion

        #region Private Methods

        private string DictionaryToString(KeyValuePair<string, string>[] dict)
        {
            // A null array prints as null and an empty one as []. Two entries print as [a=1, b=2].
            if (dict == null)
                return "null";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("[");
            for (int i = 0; i < dict.Length; i++)
            {
                if (i > 0)
                    sb.Append(", ");
                sb.Append(dict[i].Key + "=" + dict[i].Value);
            }
            sb.Append("]");
            return sb.ToString();
        }

        #endregion
    }
}
