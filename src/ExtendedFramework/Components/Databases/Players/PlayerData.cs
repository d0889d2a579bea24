/*
 * Immutable player record built in one constructor call from a typed id, name strings, squad
 * details, birth data and the Height, Weight and RenderDb objects. Every field is exposed through
 * a read-only getter, and the constructor stores each argument as passed, with no validation or
 * derived values.
 */
using System;
using RalneVik.ExtendedFramework.Components.Databases.Enums;
using RalneVik.ExtendedFramework.Components.Databases.Players.Attributes;

namespace RalneVik.ExtendedFramework.Components.Databases.Players
{
    public class PlayerData
    {
        PlayerId _playerId;

        string _firstName;
        string _middleName;
        string _lastName;

        /// <summary>
        /// Handedness, role and position are free-form strings rather than enums, so any comparison
        /// against them depends on exact spelling and case.
        /// </summary>
        ushort _jerseyNumber;
        string _handedness;
        string _role;
        string _position;

        /// <summary>
        /// The three flags are set independently of each other and of _position; the constructor
        /// copies each exactly as passed.
        /// </summary>
        bool _isGoalie;
        bool _isCaptain;
        bool _isAlternateCaptain;

        DOB _birthDate;
        /// <summary>
        /// _age is stored next to _birthDate, not computed from it, so the two agree only if the
        /// caller supplies matching values.
        /// </summary>
        ushort _age;
        string _birthPlace;
        NationId _nationalityId;

        /// <summary>
        /// Height, weight and render data are held by reference as passed, with no null check.
        /// </summary>
        Height _height;
        Weight _weight;

        RenderDb _renderDb;

        public PlayerId pPlayerId { get { return _playerId; } }

        public string pFirstName { get { return _firstName; } }
        public string pMiddleName { get { return _middleName; } }
        public string pLastName { get { return _lastName; } }

        public ushort pJerseyNumber { get { return _jerseyNumber; } }
        public string pHandedness { get { return _handedness; } }
        public string pRole { get { return _role; } }
        public string pPosition { get { return _position; } }

        public bool pIsGoalie { get { return _isGoalie; } }
        public bool pIsCaptain { get { return _isCaptain; } }
        public bool pIsAlternateCaptain { get { return _isAlternateCaptain; } }

        public DOB pBirthDate { get { return _birthDate; } }
        public ushort pAge { get { return _age; } }
        public string pBirthPlace { get { return _birthPlace; } }
        public NationId pNationalityId { get { return _nationalityId; } }

        public Height pHeight { get { return _height; } }
        public Weight pWeight { get { return _weight; } }

        public RenderDb pRenderDb { get { return _renderDb; } }

        /// <summary>
        /// Eighteen positional parameters in field order. Adjacent arguments often share a type
        /// (three names, three strings after the jersey number, three bools), so transposed
        /// arguments compile without error.
        /// </summary>
        public PlayerData( PlayerId playerid,
            String firstname,
            String middlename,
            String lastname,
            ushort jerseynumber,
            String handedness,
            String role,
            String position,
            bool isgoalie,
            bool iscaptain,
            bool isalternatecaptain,
            DOB birthdate,
            ushort age,
            String birthplace,
            NationId nationalityid,
            Height height,
            Weight weight,
            RenderDb renderdb )
        {
            _playerId = playerid;
            _firstName = firstname;
            _middleName = middlename;
            _lastName = lastname;
            _jerseyNumber = jerseynumber;
            _handedness = handedness;
            _role = role;
            _position = position;
            _isGoalie = isgoalie;
            _isCaptain = iscaptain;
            _isAlternateCaptain = isalternatecaptain;
            _birthDate = birthdate;
            _age = age;
            _birthPlace = birthplace;
            _nationalityId = nationalityid;
            _height = height;
            _weight = weight;
            _renderDb = renderdb;
        }
    }
}
