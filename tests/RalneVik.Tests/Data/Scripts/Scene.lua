HiveAssetDataList = {
    { type = "SKELETON", file = "Skeletons\\skater", name = "skaterSkeleton" },
    { type = "MODEL", file = "Models\\Crate", name = "crate" },
}

HiveSceneGraphDataList = {
    { name = "skater1", type = "SKINNED", skeleton = "skaterSkeleton",
      materials = { skater = { Body = { material = "skaterMaterial", textures = { DIFFUSE_MAP = "white", NORMAL_MAP = "flat" } } } } },
    { name = "crate1", type = "UNSKINNED",
      materials = { crate = { Box = { material = "crateMaterial", textures = { DIFFUSE_MAP = "red" } } } } },
}
