/*
 * Immutable set of nineteen 16-bit appearance values that PlayerData carries as pRenderDb. The
 * values are grouped by name into hair, head, head texture, body type, pants and skates. Each has
 * a matching read-only getter, and all of them are set in one constructor call.
 */
namespace RalneVik.ExtendedFramework.Components.Databases.Players.Attributes
{
    public class RenderDb
    {
        /// <summary>
        /// Hair group: four values, which the constructor takes first, in this order.
        /// </summary>
        ushort _hairId;
        ushort _hairStyleId;
        ushort _hairStyleVariation;
        ushort _hairColorId;

        /// <summary>
        /// Head group: the first three describe the head and the five Tex fields its texture, so
        /// skin tone and variation exist twice as separate values that the caller keeps in step.
        /// </summary>
        ushort _headId;
        ushort _headSkintoneId;
        ushort _headVariation;
        ushort _headTexSkintoneId;
        ushort _headTexVariation;
        ushort _headTexSideburn;
        ushort _headTexFacialHair;
        ushort _headTexMoustache;

        /// <summary>
        /// A single body value stands between the head and clothing groups and is passed
        /// thirteenth.
        /// </summary>
        ushort _bodyType;

        /// <summary>
        /// Pants group: id, style and colour, passed fourteenth to sixteenth.
        /// </summary>
        ushort _pantsId;
        ushort _pantsStyleId;
        ushort _pantsColorId;

        /// <summary>
        /// Skates group: id, tongue and colour, the last three constructor arguments.
        /// </summary>
        ushort _skatesId;
        ushort _skatesTongue;
        ushort _skatesColorId;

        public ushort pHairId { get { return _hairId; } }
        public ushort pHairStyleId { get { return _hairStyleId; } }
        public ushort pHairStyleVariation { get { return _hairStyleVariation; } }
        public ushort pHairColorId { get { return _hairColorId; } }
        public ushort pHeadId { get { return _headId; } }
        public ushort pHeadSkintoneId { get { return _headSkintoneId; } }
        public ushort pHeadVariation { get { return _headVariation; } }
        public ushort pHeadTexSkintoneId { get { return _headTexSkintoneId; } }
        public ushort pHeadTexVariation { get { return _headTexVariation; } }
        public ushort pHeadTexSideburn { get { return _headTexSideburn; } }
        public ushort pHeadTexFacialHair { get { return _headTexFacialHair; } }
        public ushort pHeadTexMoustache { get { return _headTexMoustache; } }
        public ushort pBodyType { get { return _bodyType; } }
        public ushort pPantsId { get { return _pantsId; } }
        public ushort pPantsStyleId { get { return _pantsStyleId; } }
        public ushort pPantsColorId { get { return _pantsColorId; } }
        public ushort pSkatesId { get { return _skatesId; } }
        public ushort pSkatesTongue { get { return _skatesTongue; } }
        public ushort pSkatesColorId { get { return _skatesColorId; } }

        /// <summary>
        /// All nineteen parameters are ushort and positional, so two swapped arguments still
        /// compile and are stored in the wrong fields. The order matches the field order above, and
        /// every value from 0 to 65535 is stored unchecked.
        /// </summary>
        public RenderDb( ushort hairid,
            ushort hairstyleid,
            ushort hairstylevariation,
            ushort haircolorid,
            ushort headid,
            ushort headskintoneid,
            ushort headvariation,
            ushort headtexskintoneid,
            ushort headtexvariation,
            ushort headtexsideburn,
            ushort headtexfacialhair,
            ushort headtexmoustache,
            ushort bodytype,
            ushort pantsid,
            ushort pantsstyleid,
            ushort pantscolorid,
            ushort skatesid,
            ushort skatestongue,
            ushort skatescolorid )
        {
            _hairId = hairid;
            _hairStyleId = hairstyleid;
            _hairStyleVariation = hairstylevariation;
            _hairColorId = haircolorid;
            _headId = headid;
            _headSkintoneId = headskintoneid;
            _headVariation = headvariation;
            _headTexSkintoneId = headtexskintoneid;
            _headTexVariation = headtexvariation;
            _headTexSideburn = headtexsideburn;
            _headTexFacialHair = headtexfacialhair;
            _headTexMoustache = headtexmoustache;
            _bodyType = bodytype;
            _pantsId = pantsid;
            _pantsStyleId = pantsstyleid;
            _pantsColorId = pantscolorid;
            _skatesId = skatesid;
            _skatesTongue = skatestongue;
            _skatesColorId = skatescolorid;
        }
    }
}
